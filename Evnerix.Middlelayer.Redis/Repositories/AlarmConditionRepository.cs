/*
 * Keeps a list of tool alarm conditions for each cutter location as one JSON field in a Redis
 * hash, reached through the client of the base class, which is built from company and project ids.
 * Each public method disposes that client in finally when the dispose flag is set, which is the
 * default, so such an instance serves one call.
 */
using Newtonsoft.Json;
using Evnerix.Middlelayer.Redis.Model;
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Redis.Repositories
{
    public class AlarmConditionRepository : RedisRepositoryBase
    {
        private readonly bool _dispose;
        public AlarmConditionRepository(int companyId, int projectId, bool dispose = true) : base(companyId, projectId)
        {
            this._dispose = dispose;
        }
        public void Dispose()
        {
            Client?.Dispose();
        }
        /// <summary>
        /// 报警条件
        /// </summary>
        /// <param name="record"></param>
        public void Add(int cutterlocationid, IList<RedisToolAlertConditionModel> record)
        {
            // A null or empty list returns before the try block, so nothing is written and the
            // client is not disposed.
            if (record == null)
            {
                return;
            }
            if (record.Count<=0)
            {
                return;
            }
            try
            {
                // The whole list is stored under the location id and replaces any earlier list for
                // it.
                Client.HSet(HashAlarmCondition, cutterlocationid.ToString(), JsonConvert.SerializeObject(record));
            }
            catch
            {
                throw;
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }
        /// <summary>
        ///  更改报警信息
        /// </summary>
        /// <param name="record"></param>
        public void Update(int cutterlocationid, IList<RedisToolAlertConditionModel> record)
        {
            // A missing or empty field leaves the hash untouched, so Update never creates a
            // location, and Add still applies its empty-list check.
            try
            {
                //当存在刀位时更新
                if (!string.IsNullOrEmpty(Client.HGet(HashAlarmCondition, cutterlocationid.ToString())))
                {
                    Add(cutterlocationid,record);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }
        /// <summary>
        /// 删除某刀位的哈希报警条件
        /// </summary>
        /// <param name="cutterlocationid"></param>
        public void DeleteChangeToolsRecord(int cutterlocationid)
        {
            try
            {
                // Removes the whole list for the location; an absent field is not an error in
                // Redis HDEL.
                Client.HDel(HashAlarmCondition,cutterlocationid.ToString());
            }
            catch
            {
                throw;
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }

    }
}
