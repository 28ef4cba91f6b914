/*
 * Reads and updates CNC_SliceSate rows, which are time slices that each carry a machine, a status
 * and a working mode. Most methods build a WHERE clause from "1=1" so that optional filters can
 * always be appended with AND. Machine and mode ids are written in as integers, while times are
 * passed as @startTime and @endTime. The same four-way overlap test selects every slice that
 * intersects the requested window, not only those lying fully inside it. Async methods await
 * inside the using block, so the connection stays open until the query finishes.
 */
using Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Evnerix.Middlelayer.Dapper.Data;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Dapper.SearchCondition;

namespace Evnerix.Middlelayer.Dapper
{
    public class SliceSateRepository : DapperRepositoryBase
    {
        public SliceSateRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        #region runningMode start
        public async Task<IEnumerable<CncSliceSate>> GetCncSliceSatesAsync(IEnumerable<int> machineIds, string startTime, string endTime, StatusCategory category = StatusCategory.Default)
        {
            // Unlike the other reads here, this one has no EndTime > StartTime filter, so
            // zero-length slices inside the window are also returned.
            string condition = "WHERE 1=1 ";
            // Status range by category: HasChangeLine keeps 5 and below, HasGrinding keeps above
            // 5, and Default keeps 4 and below. Any other value adds no status filter.
            if (category == StatusCategory.HasChangeLine)
            {
                condition += " AND Status <= 5 ";
            }
            else if (category == StatusCategory.HasGrinding)
            {
                condition += " AND Status > 5 ";
            }
            else if (category == StatusCategory.Default)
            {
                condition += " AND Status <= 4 ";
            }
            // A null or empty machineIds returns slices of all machines.
            if (machineIds != null && machineIds.Any())
            {
                condition += $" AND MachineId in ({string.Join(",", machineIds)})";
            }
            // The four ORs match a slice that lies inside the window, starts before and ends
            // inside, starts inside and ends after, or covers the whole window. With a window of
            // 08:00–12:00, slices 07:00–09:00, 11:00–13:00 and 06:00–14:00 all match, while
            // 07:00–08:00 and 12:00–13:00 only touch an edge and are left out.
            condition += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @endTime))";
            try
            {
                using (var conn = GetDbConnection())
                {
                    var sql = @"SELECT id, MachineID,StartTime,EndTime,Status,WordingModeId,WordingName,UserName,Remark FROM CNC_SliceSate
                                        " + condition;
                    return await conn.QueryAsync<CncSliceSate>(sql, new { startTime, endTime });
                }
            }
            catch
            {
                throw;
            }
        }

        public async Task<IEnumerable<CncSliceSate>> GetCncSliceSatesForAnalysisAsync(IEnumerable<int> machineIds, int errorType, string startTime, string endTime)
        {
            // EndTime > StartTime drops zero-length and reversed slices, and Status <= 4 is kept
            // by every remaining method in this file.
            string condition = "WHERE 1=1 AND EndTime > StartTime AND Status <= 4 ";
            //判断开始时间或结束时间是否在某个区间（时间相等的情况）
            condition += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @endTime))";
            if (machineIds != null && machineIds.Any())
            {
                condition += $" AND MachineId in ({string.Join(",", machineIds)})";
            }
            // Passing NormalCut keeps every status up to 4; any other value narrows the result to
            // that one status. A value above 4 matches nothing because Status <= 4 is also
            // applied.
            if (errorType != (int)MachineStates.NormalCut)//添加错误类型不为正常切削的条件
            {
                condition += $" AND Status = {errorType}";
            }

            try
            {
                using (var conn = GetDbConnection())
                {
                    // Sorting by machine, then by start time, groups each machine's slices in time
                    // order.
                    var sql = @"SELECT id, MachineID,StartTime,EndTime,Status,UserName,WordingModeId FROM CNC_SliceSate
                                        " + condition + " ORDER BY MachineID, StartTime";
                    return await conn.QueryAsync<CncSliceSate>(sql, new { startTime, endTime });
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region chart editor start

        /// <summary>
        /// Synchronous despite its name. It returns the page rows together with the same Pagination
        /// object, whose TotalItemCount is overwritten with the unpaged count.
        /// </summary>
        public KeyValuePair<Pagination, IList<CncSliceSate>> GetCncSliceSatesForEditAsync(Pagination pagin, MachineSateCondition condition)
        {
            string where = "WHERE 1=1 AND EndTime > StartTime AND Status <= 4 ";
            // A negative ErrType leaves all statuses up to 4.
            if (condition.ErrType >= 0)
            {
                where += $" AND Status={condition.ErrType} ";
            }

            // BigSmall 2 keeps slices longer than BigSmallSpan seconds and BigSmall 1 keeps
            // shorter ones. The span is passed as a parameter, and a blank span or any other
            // BigSmall value leaves duration unfiltered.
            if (condition.BigSmall == 2 && !string.IsNullOrWhiteSpace(condition.BigSmallSpan))
            {
                where += " AND (UNIX_TIMESTAMP(EndTime) - UNIX_TIMESTAMP(StartTime)) > @bigSmallSpan ";
            }
            if (condition.BigSmall == 1 && !string.IsNullOrWhiteSpace(condition.BigSmallSpan))
            {
                where += " AND (UNIX_TIMESTAMP(EndTime) - UNIX_TIMESTAMP(StartTime)) < @bigSmallSpan ";
            }
            // The window filter applies only when both bounds are set; otherwise slices at any
            // time match.
            if (condition.StartTime != null && condition.EndTime != null)
            {
                where += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
                where += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
                where += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
                where += " OR (StartTime < @startTime AND EndTime > @endTime))";
            }

            if (condition.MachinIds.Any())
            {
                var machinids = string.Join(",", condition.MachinIds);
                where += " AND MachineID in (" + machinids + ")";
            }

            // Offset of the first row on the page: page 3 with size 20 gives 40, so LIMIT 40,20
            // returns rows 41–60. A PageSize of 0 switches to the unpaged query below.
            var index = (pagin.CurrentPageIndex - 1) * pagin.PageSize;
            var parameters = new { startTime = condition.StartTime, endTime = condition.EndTime, bigSmallSpan = condition.BigSmallSpan };

            try
            {
                using (var conn = GetDbConnection())
                {
                    var sql = $@"SELECT id, MachineID,StartTime,EndTime,Status,WordingModeId,UserName,Remark,(UNIX_TIMESTAMP(EndTime) - UNIX_TIMESTAMP(StartTime)) Seconds FROM {CncSliceSate}
                                        {where} ORDER BY MachineID,StartTime LIMIT {index},{pagin.PageSize}";
                    if (pagin.PageSize == 0)
                    {
                        sql = @"SELECT id, MachineID,StartTime,EndTime,Status,WordingModeId,UserName,Remark,(UNIX_TIMESTAMP(EndTime) - UNIX_TIMESTAMP(StartTime)) Seconds FROM CNC_SliceSate
                                        " + where + " ORDER BY MachineID,StartTime";
                    }
                    // The count reuses the same WHERE clause and parameters, so TotalItemCount
                    // covers all matching rows across every page.
                    var sqlCount = @"SELECT COUNT(*) AS CountNum FROM CNC_SliceSate " + where;
                    IList<CncSliceSate> res = conn.Query<CncSliceSate>(sql, parameters).ToList();
                    pagin.TotalItemCount = conn.Query<int>(sqlCount, parameters).SingleOrDefault();
                    return new KeyValuePair<Pagination, IList<CncSliceSate>>(pagin, res);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unpaged variant. ErrType is always applied as an exact status, with no negative value
        /// meaning all statuses, and there is no duration filter.
        /// </summary>
        public async Task<IEnumerable<CncSliceSate>> GetCncSliceSatesForEditAsync(MachineSateCondition condition)
        {
            string where = "WHERE 1=1 AND EndTime > StartTime AND Status <= 4 ";
            where += $" AND Status={condition.ErrType} ";

            if (condition.StartTime != null && condition.EndTime != null)
            {
                where += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
                where += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
                where += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
                where += " OR (StartTime < @startTime AND EndTime > @endTime))";
            }

            if (condition.MachinIds.Any())
            {
                var machinids = string.Join(",", condition.MachinIds);
                where += " AND MachineID in (" + machinids + ")";
            }
            try
            {
                using (var conn = GetDbConnection())
                {
                    var sql = @"SELECT id, MachineID,StartTime,EndTime,Status,WordingModeId,UserName,Remark FROM CNC_SliceSate
                                        " + where + " ORDER BY MachineID,StartTime";
                    return await conn.QueryAsync<CncSliceSate>(sql, new { startTime = condition.StartTime, endTime = condition.EndTime });
                }
            }
            catch
            {
                throw;
            }
        }

        public async Task<int> UpdateRemarkAsync(int id, int modeId, string userName, string remark, string startTime, string endTime)
        {
            try
            {
                string search = " AND Status <= 4 ";
                search += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
                search += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
                search += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
                search += " OR (StartTime < @startTime AND EndTime > @endTime))";

                using (var conn = GetDbConnection())
                {
                    // The slice is looked up by id only to find its machine, and 0 is returned
                    // when no slice has that id. The update then covers every slice of that
                    // machine with Status <= 4 that overlaps the window, not only the row with
                    // that id.
                    var sql = $"SELECT id,MachineID,Status FROM {CncSliceSate} WHERE id={id}";
                    var model = (await conn.QueryAsync<CncSliceSate>(sql)).FirstOrDefault();
                    if (model == null)
                    {
                        return 0;
                    }

                    var updateSql =
                        $@"UPDATE {CncSliceSate}
                              SET WordingModeId={modeId},
                              UserName = @userName, Remark = @remark
                              WHERE MachineID = {model.MachineID} {search} ;";
                    // Null userName and remark are stored as empty strings, and WordingName is
                    // left unchanged. The result is the row count reported by ExecuteAsync.
                    return await conn.ExecuteAsync(updateSql, new
                    {
                        userName = userName ?? string.Empty,
                        remark = remark ?? string.Empty,
                        startTime,
                        endTime
                    });
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Performs the same update as UpdateRemarkAsync, but for a machine id given directly with
        /// no lookup, and it also sets WordingName. Null text values become empty strings.
        /// </summary>
        public async Task<int> UpdateMachineSliceWorkModeAsync(int machineId, int modeId, string modeName, string userName, string remark, string startTime, string endTime)
        {
            try
            {
                string search = " AND Status <= 4 ";
                search += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
                search += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
                search += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
                search += " OR (StartTime < @startTime AND EndTime > @endTime))";

                using (var conn = GetDbConnection())
                {
                    var sql =
                        $@"UPDATE {CncSliceSate}
                              SET WordingModeId={modeId},WordingName=@modeName,
                              UserName = @userName, Remark = @remark
                              WHERE MachineID = {machineId} 
                               {search};";
                    return await conn.ExecuteAsync(sql, new
                    {
                        modeName = modeName ?? string.Empty,
                        userName = userName ?? string.Empty,
                        remark = remark ?? string.Empty,
                        startTime,
                        endTime
                    });
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region runningMode stop

        /// <summary>
        /// Synchronous read of the overlapping slices that returns only id, machine, times and
        /// status, ordered by machine and start time.
        /// </summary>
        public IEnumerable<CncSliceSate> GetCncSliceSates(IEnumerable<int> machineIds, string startTime, string endTime)
        {
            string condition = "WHERE 1=1 AND EndTime > StartTime AND Status <= 4 ";
            condition += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @endTime))";
            if (machineIds != null && machineIds.Any())
            {
                condition += $" AND MachineId in ({string.Join(",", machineIds)})";
            }

            try
            {
                using (var conn = GetDbConnection())
                {
                    var sql = @"SELECT id, MachineID,StartTime,EndTime,Status FROM CNC_SliceSate
                                        " + condition + " ORDER BY MachineID, StartTime";
                    return conn.Query<CncSliceSate>(sql, new { startTime, endTime });
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Works like GetCncSliceSates with an optional working-mode filter and also returns
        /// WordingName and UpdateTime. A null or empty modeIds or machineIds leaves that filter
        /// out.
        /// </summary>
        public async Task<IEnumerable<CncSliceSate>> GetCncSliceSatesForWorkingMode(IEnumerable<int> machineIds, IEnumerable<int> modeIds, string startTime, string endTime)
        {
            string condition = "WHERE 1=1 AND EndTime > StartTime AND Status <= 4 ";
            condition += " AND ((StartTime >= @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @startTime AND EndTime <= @endTime)";
            condition += " OR (StartTime >= @startTime AND StartTime < @endTime AND EndTime > @endTime)";
            condition += " OR (StartTime < @startTime AND EndTime > @endTime))";
            if (machineIds != null && machineIds.Any())
            {
                condition += $" AND MachineId in ({string.Join(",", machineIds)})";
            }
            if (modeIds != null && modeIds.Any())
            {
                condition += $" AND WordingModeId in ({string.Join(",", modeIds)})";
            }
            try
            {
                using (var conn = GetDbConnection())
                {
                    var sql = @"SELECT id, MachineID,StartTime,EndTime,Status,WordingModeId,WordingName,UpdateTime FROM CNC_SliceSate
                                        " + condition + " ORDER BY MachineID, StartTime";
                    return await conn.QueryAsync<CncSliceSate>(sql, new { startTime, endTime });
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
        /// <summary>
        /// There is nothing to release, because each method disposes its own connection.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
