using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Redis.Model;
using Evnerix.Middlelayer.Redis.RedisEntities;
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Redis.Repositories
{
    /// <summary>
    /// 换刀记录
    /// </summary>
    public class ChangeToolRepository : RedisRepositoryBase
    {
        private readonly bool _dispose;
        public ChangeToolRepository(int companyId, int projectId, bool dispose = true) : base(companyId, projectId)
        {
            this._dispose = dispose;
        }
        public void Dispose()
        {
            Client?.Dispose();
        }
        /// <summary>
        /// 添加一条换刀记录
        /// </summary>
        /// <param name="record"></param>
        public void AddChangeToolsRecord(RedisChangeRecordModel record,DateTime actime)
        {
            ChangeToolsRecord newRecord = new ChangeToolsRecord()
            {
                MachineId = record.machine_id,
                RatedLife = record.rating_life.GetValueOrDefault(),
                ProgramNo = record.programno,
                SpindleName = record.mainaxis,
                Reason = record.change_reason,
                ToolName = record.tool_no,//刀号+刀补
                ChangeTime = record.change_time,//换刀时间
                actual_t= actime.ToString("yyyy-MM-dd HH:mm:ss"), //实时需要以实时时间更新 声明实时时间 
                Create_t=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") //记录压入时间
            };
            try
            {
                var score = GetToolChangeScore(record);
                // Several records that share a score are all kept; removing takes only those of
                // the same machine, spindle, tool and change time.
                Client.ZAdd(ZSetChangeToolsRecordName, ((decimal)score, JsonHelper.SerializerToJsonString(newRecord)));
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
        /// 更改某换刀记录
        /// </summary>
        /// <param name="record"></param>
        public void UpdateChangeToolsRecord(RedisChangeRecordModel originalRecord, RedisChangeRecordModel newRecord,DateTime actime)
        {
            try
            {
                // The old record is removed by the original record; Add then writes the new one,
                // which may have a different score.
                RemoveChangeToolsRecords(originalRecord);
                AddChangeToolsRecord(newRecord,actime);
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
        /// 删除某换刀记录
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public void DeleteChangeToolsRecord(RedisChangeRecordModel record)
        {
            try
            {
                RemoveChangeToolsRecords(record);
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
        /// 归并
        /// </summary>
        /// <param name="record"></param>
        public void MergeChangeToolsRecord(RedisChangeRecordModel record)
        {
            // Merging replaces every record of this machine, spindle, tool and change time by a
            // single record stamped with the current time.
            RemoveChangeToolsRecords(record);
            AddChangeToolsRecord(record,DateTime.Now);
        }

        /// <summary>
        /// Different records can join into the same score, so of the members with the record's
        /// score only those with its machine, spindle, tool and change time are removed.
        /// </summary>
        private void RemoveChangeToolsRecords(RedisChangeRecordModel record)
        {
            var score = GetToolChangeScore(record);
            foreach (var member in Client.ZRangeByScore(ZSetChangeToolsRecordName, score, score))
            {
                var stored = JsonHelper.DeserializerJsonResult<ChangeToolsRecord>(member);
                if (stored.MachineId == record.machine_id && stored.SpindleName == record.mainaxis && stored.ToolName == record.tool_no && stored.ChangeTime == record.change_time)
                    Client.ZRem(ZSetChangeToolsRecordName, member);
            }
        }

        private long GetToolChangeScore(RedisChangeRecordModel record)
        {
            // The score is machine, spindle, tool and change time joined as digits, e.g. 12, "1",
            // "305" and "20240101" give 121305 followed by 20240101. Any non-digit or a result
            // longer than the long range makes this throw, and different parts can join into the
            // same number, which RemoveChangeToolsRecords tells apart.
            return long.Parse($"{record.machine_id}{record.mainaxis}{record.tool_no}{record.change_time}");
        }
    }
}
