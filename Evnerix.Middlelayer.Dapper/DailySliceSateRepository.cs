/*
 * Reads CNC_DailySliceSate rows between two instants, optionally for a set of machines, in an
 * async and a blocking form that build the same query. Results are ordered by machine and then by
 * date, so each machine's slices come out in time order.
 */
using Dapper;
using Evnerix.Middlelayer.Dapper.ResultData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Evnerix.Middlelayer.Dapper
{
    /// <summary>
    /// CNC倍率,报警,暂停,自动,待机,下降,吸尘量,环境温度,倍率,机床时间
    /// </summary>
    public class DailySliceSateRepository : DapperRepositoryBase
    {
        public DailySliceSateRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }


        /// <summary>
        /// Both bounds are inclusive. Unlike the alarm readers, a null or empty machine list is
        /// allowed and means every machine.
        /// </summary>
        public async Task<IEnumerable<CncDailySliceSate>> GetCncDailySliceSatesAsync(IEnumerable<int> machineIds, DateTime sdate, DateTime edate)
        {
            // Dates are written into the SQL in the invariant form MySQL parses, whatever the current
            // culture.
            string where = @"WHERE 1=1";
            where += $" AND date >= '{sdate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}' AND date<= '{edate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'";

            if (machineIds != null && machineIds.Any())
            {
                where += $" AND machineID in ({string.Join(",", machineIds)})";
            }
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    var sql = $@"SELECT * FROM CNC_DailySliceSate
                                        {where} ORDER BY machineID, date";
                    // Awaiting inside the using block keeps the connection open until the rows are
                    // read.
                    return await conn.QueryAsync<CncDailySliceSate>(sql);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the same SQL as the async version but blocks the caller, so a change to the
        /// filter belongs in both.
        /// </summary>
        public IEnumerable<CncDailySliceSate> GetCncDailySliceSates(IEnumerable<int> machineIds, DateTime sdate, DateTime edate)
        {
            string where = @"WHERE 1=1";
            where += $" AND date >= '{sdate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}' AND date<= '{edate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'";

            if (machineIds != null && machineIds.Any())
            {
                where += $" AND machineID in ({string.Join(",", machineIds)})";
            }
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    var sql = $@"SELECT * FROM CNC_DailySliceSate
                                        {where} ORDER BY machineID, date";
                    // Dapper's default buffered Query returns fully read rows, so disposing the
                    // connection afterwards leaves the result usable.
                    return conn.Query<CncDailySliceSate>(sql);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 资源回收
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
