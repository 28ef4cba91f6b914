/*
 * Counts labels and machining cycles from the KM_LabelCounter table for one company and project.
 * The ids passed to the constructor go to the base repository and are also kept for this class's
 * WHERE clauses. Each query opens its own connection through the base class and disposes it when
 * the query finishes. The install-date overload turns dates into millisecond timestamp strings and
 * hands off to the machine/tool overload.
 */
namespace Evnerix.Middlelayer.Dapper
{
    using global::Dapper;
    using Evnerix.Middlelayer.Common.Extensions;
    using Evnerix.Middlelayer.Common.Helpers;
    using System;
    using System.Data;
    using System.Linq;

    public class LabelCounterRepository : DapperRepositoryBase
    {
        /// <summary>
        /// Used in the query filters; GetLabelCount uses both ids, while GetProcessCount uses only
        /// the project id.
        /// </summary>
        private readonly int _companyId;
        private readonly int _projectId;
        public LabelCounterRepository(int companyId, int projectId)
            : base(companyId, projectId)
        {
            _companyId = companyId;
            _projectId = projectId;
        }


        public int GetLabelCount(int machineId, int spindleId, string programNum, int toolNum, string startTime, string endTime)
        {
            string where = string.Format(" AND companyID = {0} AND projectID = {1} AND machineID = {2} AND spindleID = {3} " +
                "AND programNum = @programNum AND toolNum = {4} AND endtime >= @startTime AND endtime <= @endTime",
                _companyId, _projectId, machineId, spindleId, toolNum);
            using (IDbConnection conn = GetDbConnection())
            {
                // Rows are grouped by cycleCounter, and each group counts distinct toolNum.
                // Because toolNum is fixed by the filter, every group yields 1, so the sum equals
                // the number of distinct cycle counters in the range.
                string sqlString = @"SELECT COUNT(DISTINCT(toolNum)) AS cccount FROM KM_LabelCounter
                            WHERE 1=1 " + where + " GROUP BY cycleCounter ";
                var list = conn.Query<int>(sql: sqlString, param: new { programNum, startTime, endTime }, buffered: true);
                if (list != null && list.Any())
                {
                    return list.Sum();
                }
                else
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// 刀具加工件数
        /// </summary>
        /// <param name="machineId"></param>
        /// <param name="toolNum">刀号</param>
        /// <param name="startTime">毫秒级时间戳</param>
        /// <param name="endTime">毫秒级时间戳</param>
        /// <returns></returns>
        public int GetProcessCount(int machineId, int toolNum, string startTime, string endTime)
        {
            // Both bounds are exclusive, and they apply to two different columns (startTime after
            // the start, endTime before the end). GetLabelCount instead tests endtime against both
            // bounds inclusively.
            string where = string.Format(" WHERE toolNum={0} AND machineID={1} AND projectID={2} AND startTime>@startTime AND endTime<@endTime",
               toolNum, machineId, _projectId);
            using (IDbConnection conn = GetDbConnection())
            {
                string sqlString = @"SELECT cycleCounter FROM `KM_LabelCounter` " + where + "  ORDER BY endTime DESC";
                var list = conn.Query<int>(sql: sqlString, param: new { startTime, endTime }, buffered: true);
                if (list != null && list.Any())
                {
                    // Rows come in descending endTime order, so the first row holds the latest
                    // counter and the last row the earliest. Counters running from 1480 up to 1520
                    // give 40, and a single row gives 0.
                    return list.First() - list.Last();
                }
                else
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// 安装以来的加工件数
        /// </summary>
        /// <param name="installTime"></param>
        /// <returns></returns>
        public int GetProcessCount(string installTime, int mid, int toolnum)
        {
            // Appending "000" multiplies the helper's value by 1000 in text form, giving the
            // millisecond timestamps the other overload compares against.
            var startTime = UnixTimeHelper.GetUnixByShortDate(installTime).ToStr() + "000";
            var endTime = UnixTimeHelper.GetUnixByShortDate(DateTime.Now.ToStr()).ToString() + "000";


            return GetProcessCount(mid, toolnum, startTime, endTime);
        }

        /// <summary>
        /// Every query disposes its own connection, so the repository holds nothing to release.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
