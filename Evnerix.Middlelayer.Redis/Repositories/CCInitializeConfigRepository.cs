/*
 * Stores and reads initialization configurations, one per machine, program, spindle and cutter
 * number, as fields of one Redis hash. It goes through the client of the base class, which is
 * built from company and project ids. Both methods dispose Client in finally when the dispose flag
 * is set, which is the default.
 */
using Evnerix.Middlelayer.Redis.RedisEntities;
using System;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.Middlelayer.Redis.Repositories
{
    public class CCInitializeConfigRepository : RedisRepositoryBase
    {
        private readonly bool _dispose;
        public CCInitializeConfigRepository(int companyId, int projectId, bool dispose = true) : base(companyId, projectId)
        {
            this._dispose = dispose;
        }
        /// <summary>
        /// 设置wia初始化配置
        /// </summary>
        /// <param name="machineId"></param>
        /// <param name="spindle"></param>
        /// <param name="cuterNo"></param>
        /// <param name="program"></param>
        /// <param name="config"></param>
        public void SetCCmode(int machineId, string spindle, string cuterNo, string program, CCInitializeConfig config)
        {
            try
            {
                // Field order is machine, program, spindle, cutter: 5, 'P100', 'S1' and 'T3' give
                // '5_P100_S1_T3', and GetCycleModeInit must build the same order to find the
                // entry.
                string key = $"{machineId}_{program}_{spindle}_{cuterNo}";
                Client.HSet(HashTMSToolCCInitializeConfig, key, config);
            }
            finally
            {
                if (_dispose) Dispose();
            }
        }
        /// <summary>
        /// 获取wia初始化配置
        /// </summary>
        /// <param name="machineId"></param>
        /// <param name="pn"></param>
        /// <param name="spindle"></param>
        /// <param name="cuterNo"></param>
        public CCInitializeConfig GetCycleModeInit(int machineId, string pn, string spindle, string cuterNo)
        {
            string key = $"{machineId}_{pn}_{spindle}_{cuterNo}";
            try
            {
                // pn takes the program's place in the key, so it must match the program passed to
                // SetCCmode; a missing or empty field gives null.
                var result = Client.HGet(HashTMSToolCCInitializeConfig, key);
                if (!string.IsNullOrEmpty(result))
                {
                    return JsonHelper.DeserializerJsonResult<CCInitializeConfig>(result);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_dispose) Dispose();
            }
            return null;
        }
        public void Dispose()
        {
            Client?.Dispose();
        }
    }
}
