/*
 * Reads CNC_Production rows through Dapper, and each method opens its own connection from the base
 * class and disposes it before returning. Every query counts only rows with status = 1. Machine
 * ids are written into the SQL text as integers, while time bounds are passed as parameters. The
 * Async variants run the matching synchronous method on the thread pool and return its result.
 */
using Dapper;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Evnerix.Middlelayer.Dapper.Data;
using Evnerix.Middlelayer.Dapper.ResultData;

namespace Evnerix.Middlelayer.Dapper
{
    public class ProductRepository : DapperRepositoryBase
    {
        public ProductRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        public IEnumerable<CncProduction> GetTimeRangeYileds(string startTime, string endTime, IEnumerable<int> machineIds)
        {
            // machineIds is enumerated twice, by Join and by Any. An empty sequence drops the
            // machine filter, so rows of all machines are returned; {3, 7} adds "AND MachineId in
            // (3,7)".
            string machineIdList = string.Join(",", machineIds);
            string condition = " WHERE status = 1 ";
            if (machineIds.Any() && !string.IsNullOrEmpty(machineIdList))
            {
                condition += $"AND MachineId in ({machineIdList})";
            }
            // Both ends of the time window are inclusive.
            condition += " AND dataTime>=@startTime AND dataTime <=@endTime";

            using (var conn = GetDbConnection())
            {
                var sql = @"SELECT id, machineID, yield,programCode,dataTime,StartTime,EndTime FROM CNC_Production " + condition;
                // Dapper's Query buffers rows by default, so the result is fully read before the
                // using block closes the connection.
                return conn.Query<CncProduction>(sql, new { startTime, endTime });
            }
        }

        /// <summary>
        /// Applies the same filter as GetTimeRangeYileds but selects CycleTime and comment instead
        /// of StartTime and EndTime.
        /// </summary>
        public IEnumerable<CncProduction> GetYileds(string startTime, string endTime, IEnumerable<int> machineIds)
        {
            string machineIdList = string.Join(",", machineIds);
            string condition = " WHERE status = 1 ";
            if (machineIds.Any() && !string.IsNullOrEmpty(machineIdList))
            {
                condition += $"AND MachineId in ({machineIdList})";
            }
            condition += " AND dataTime>=@startTime AND dataTime <=@endTime";

            using (var conn = GetDbConnection())
            {
                var sql = @"SELECT id, machineID, yield,programCode,dataTime,CycleTime,comment FROM CNC_Production " + condition;
                return conn.Query<CncProduction>(sql, new { startTime, endTime });
            }
        }

        public async Task<IEnumerable<CncProduction>> GetYieldsAsync(string startTime, string endTime, IEnumerable<int> machineIds)
        {
            return await Task.Run(() =>
            {
                return GetYileds(startTime, endTime, machineIds);
            });
        }

        public IEnumerable<ProductYield> GetYieldByMachine(int machineId, string startTime, string endTime)
        {
            using (var conn = GetDbConnection())
            {
                // Returns one row per programCode with its summed yield for the machine; BETWEEN
                // includes both ends of the window.
                var sql = $@"SELECT programCode, sum(yield) as yield FROM {CncProductionTb} WHERE status = 1 
                                    AND machineID = {machineId}
                                    AND dataTime BETWEEN @step3 AND @step4
                                    GROUP BY programCode";
                return conn.Query<ProductYield>(sql, new
                {
                    step1 = CncProductionTb,
                    step2 = machineId,
                    step3 = startTime,
                    step4 = endTime
                });

            }
        }

        public int GetYieldsByMachine(int machineId, string startTime, string endTime)
        {
            using (var conn = GetDbConnection())
            {
                var sql = $@"SELECT sum(yield) as yield FROM {CncProductionTb} WHERE status = 1 
                                    AND machineID = {machineId}
                                    AND dataTime BETWEEN @startTime AND @endTime";
                // SUM gives NULL when no row matches, and Dapper's ExecuteScalar<int> returns that
                // as 0.
                return conn.ExecuteScalar<int>(sql, new { startTime, endTime });
            }
        }

        public async Task<int> GetYieldsByMachineAsync(int machineId, string startTime, string endTime)
        {
            return await Task.Run(() =>
            {
                return GetYieldsByMachine(machineId, startTime, endTime);
            });
        }

        //获取最近一次程序号
        public string GetProgramNo(int machineId)
        {
            using (var conn = GetDbConnection())
            {
                // Picks the newest matching row by dataTime; ExecuteScalar<string> yields null
                // when the machine has no active rows.
                var sql = $@"SELECT programCode FROM {CncProductionTb} WHERE status = 1 
                                    AND machineID = {machineId} ORDER BY dataTime DESC limit 0,1";
                return conn.ExecuteScalar<string>(sql);
            }
        }

        public IEnumerable<string> GetLastProgramNos(int machineId, string startTime, string endTime)
        {
            using (var conn = GetDbConnection())
            {
                // Groups by programCode and orders the groups by their latest dataTime, so the
                // result holds up to five distinct codes, the most recently used first.
                var sql = $@"SELECT programCode FROM {CncProductionTb} WHERE status = 1 
                                    AND machineID = {machineId}
                                    AND dataTime BETWEEN @startTime AND @endTime 
                                    GROUP BY programCode ORDER BY max(dataTime) desc limit 0,5";
                return conn.Query<string>(sql, new { startTime, endTime });
            }
        }

        public IEnumerable<CncProduction> GetYields(int id)
        {
            using (var conn = GetDbConnection())
            {
                // Returns rows with an id above the given one that carry a non-empty comment, so a
                // caller passing the highest id it has seen gets only newer commented rows.
                var sql = $@"SELECT * FROM {CncProductionTb} WHERE status = 1 AND id > {id} AND comment IS NOT NULL AND comment != ''";
                return conn.Query<CncProduction>(sql);
            }
        }
        #region 产量查询二
        public IEnumerable<CncProduction> GetCncProductionTwo(int machineId, string startTime)
        {
            // Only a lower bound on StartTime is applied: every active row of the machine starting
            // at or after startTime is returned, however late.
            string condition = $@"WHERE status = 1 " +
                $@" AND machineID = {machineId}" +
                @" AND StartTime >= @startTime";

            try
            {
                using (var conn = GetDbConnection())
                {
                    var sql = @"SELECT id, machineID,StartTime,EndTime,yield,programCode FROM CNC_Production
                                        " + condition;
                    return conn.Query<CncProduction>(sql, new { startTime });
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
