/*
 * Keeps API statistics in two Redis hashes through the base class's client: one JSON entry per URL
 * with a call count and last time, and one JSON entry per failed call. Each method disposes Client
 * in finally when the dispose flag is set, which is the default, so RedisCache.AddFailedAPI
 * creates a new repository for each failure.
 */
using Newtonsoft.Json;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Redis.RedisEntities;
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Redis.Repositories
{
    public class ApiCountRepository : RedisRepositoryBase
    {
        private readonly bool _dispose;
        public ApiCountRepository(int companyId, int projectId, bool dispose = true) : base(companyId, projectId)
        {
            this._dispose = dispose;
        }

        public List<ApiSuccessEntity> GetSuccessEntities()
        {
            try
            {
                var list = new List<ApiSuccessEntity>();
                // Rows for which the deserializer returns null are skipped.
                var result = Client.HGetAll<string>(ApiSuccessHash);
                foreach (var item in result)
                {
                    var rowResult = JsonHelper.DeserializerJsonResult<ApiSuccessEntity>(item.Value);
                    if (rowResult != null)
                    {
                        list.Add(rowResult);
                    }
                }

                return list;
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }

        /// <summary>
        /// 记录接口调用总次数
        /// </summary>
        /// <param name="url"></param>
        public void SetApiCount(string url)
        {
            try
            {
                // Read-modify-write: a stored count of 4, for example, becomes 5 with a new
                // timestamp, and a missing or blank field starts at 1.
                var result = Client.HGet(ApiSuccessHash, url);
                if (string.IsNullOrWhiteSpace(result))
                {
                    ApiSuccessEntity entity = new ApiSuccessEntity()
                    {
                        count = 1,
                        lastupdatetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        url = url
                    };
                    Client.HSet(ApiSuccessHash, url, JsonHelper.SerializerToJsonString(entity));
                }
                else
                {
                    var entity = JsonHelper.DeserializerJsonResult<ApiSuccessEntity>(result);
                    // When the stored JSON yields null, the field is left unchanged and the call
                    // goes uncounted.
                    if (entity != null)
                    {
                        entity.count += 1;
                        entity.lastupdatetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        entity.url = url;
                        Client.HSet(ApiSuccessHash, url, JsonHelper.SerializerToJsonString(entity));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged by message only and not rethrown, so counting never fails the
                // caller.
                Logger.WriteLineError(ex.Message);
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }

        /// <summary>
        /// 记录调用失败的接口记录
        /// </summary>
        /// <param name="url"></param>
        /// <param name="msg"></param>
        /// <param name="error"></param>
        public void AddFiledApi(string url, string msg, string error, int userid, string parameter)
        {
            try
            {
                ApiFailedEntity entity = new ApiFailedEntity()
                {
                    userid = userid,
                    msg = msg,
                    error = error,
                    parameter = parameter,
                    time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    url = url
                };
                // The field name is the current time down to the millisecond, so each failure gets
                // its own field unless two fall in the same millisecond, in which case the later
                // overwrites the earlier. Errors propagate to the caller.
                Client.HSet(ApiFailedHash, DateTime.Now.ToString("yyyyMMddHHmmssfff"), JsonHelper.SerializerToJsonString(entity));
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }

        public List<ApiFailedEntity> GetFailedEntities()
        {
            try
            {
                var list = new List<ApiFailedEntity>();
                var result = Client.HGetAll<string>(ApiFailedHash);
                foreach (var item in result)
                {
                    // Unlike GetSuccessEntities, this adds a null from the deserializer to the
                    // list as it is.
                    list.Add(JsonHelper.DeserializerJsonResult<ApiFailedEntity>(item.Value));
                }
                return list;
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }

        public void Dispose()
        {
            Client?.Dispose();
        }
    }
}
