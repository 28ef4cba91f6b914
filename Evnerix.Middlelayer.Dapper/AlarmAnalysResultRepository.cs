/*
 * Reads and updates alarm rows in the CNC_AlarmAnalysresult table of the project's MySQL database,
 * with each method opening and disposing its own connection from the base class. The readers build
 * a WHERE clause from machine ids and optional filters, and each keeps only rows whose end time is
 * after their start time. Dapper maps the rows onto CncAlarmAnalysResult. Several readers then run
 * a second query for each returned row, copying fault content, reason, solution and remark from a
 * row with the same machine and code whose FaultContent is filled in. UpdateFaults writes those
 * fields onto every row of a machine and code, so later lookups and the marked/unmarked filter see
 * them.
 */
using Dapper;
using Evnerix.Middlelayer.Common.Extension;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Dapper.SearchCondition;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace Evnerix.Middlelayer.Dapper
{
    /// <summary>
    /// 报警记录
    /// </summary>
    public class AlarmAnalysResultRepository : DapperRepositoryBase
    {
        /// <summary>
        /// The company and project ids go to the base class, which uses them to pick the database
        /// for every connection this repository opens.
        /// </summary>
        public AlarmAnalysResultRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }
        /// <summary>
        /// 获取记录
        /// </summary>
        public IEnumerable<CncAlarmAnalysResult> GetCncAlarmAnalysResults(IEnumerable<int> machineIds)
        {
            List<CncAlarmAnalysResult> ret = new List<CncAlarmAnalysResult>();
            // An empty machine list returns at once without touching the database; it would
            // otherwise produce "source in ()", which MySQL rejects as a syntax error.
            if (!machineIds.Any())
            {
                return ret;
            }
            // Machine ids are written into the SQL text as a comma list, so ids 3 and 7 give " AND
            // source in (3,7)".
            string where = $" AND source in ({string.Join(",", machineIds)})";
            using (IDbConnection conn = GetDbConnection())
            {
                // Only rows with status 1 are read, ordered by machine and then by newest start
                // first, so each machine's alarms stay together.
                var sql = $@"SELECT id,code,source as machineId,Stime,`set` AS FaultType,level,message,Etime,status,IsFault
                                    FROM CNC_AlarmAnalysresult 
                                    WHERE status = 1 {where} AND Etime > Stime ORDER BY machineId,Stime DESC";
                var data = conn.Query<CncAlarmAnalysResult>(sql).ToList();

                // Each alarm row costs one extra query, so the number of round trips grows with
                // the number of rows returned.
                foreach (var item in data)
                {
                    // LIMIT 0,1 with no ORDER BY takes whichever matching row the database yields
                    // first. FaultContent != '' also drops rows where it is NULL, because that
                    // comparison is not true for NULL.
                    var queryMapSql = $@"SELECT `code`,source as machineId, message, FaultContent,FaultReason,FaultSolution,Remark,IsFault from {DapperRepositoryBase.CncAlarmAnalysresult} 
                                    WHERE source={item.machineId} AND `code`=@code AND FaultContent != '' LIMIT 0,1";
                    var map = conn.Query<CncAlarmAnalysResult>(queryMapSql, new { code = item.code }).FirstOrDefault();

                    // When no filled-in row exists, the fault fields stay as the main query left
                    // them, and that query does not select them.
                    if (map != null)
                    {
                        // IsFault is not copied here, so each item keeps the IsFault its own row
                        // carries.
                        item.FaultContent = map.FaultContent;
                        item.FaultReason = map.FaultReason;
                        item.FaultSolution = map.FaultSolution;
                        item.Remark = map.Remark;
                    }

                    ret.Add(item);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns every alarm row lying wholly inside the window for the given machines, with no
        /// status filter and no fault lookup.
        /// </summary>
        public async Task<IEnumerable<CncAlarmAnalysResult>> GetCncAlarmCount(IEnumerable<int> machineIds, string dtStart, string dtEnd)
        {
            // As in the other readers, no machines give no alarms.
            if (!machineIds.Any())
            {
                return new List<CncAlarmAnalysResult>();
            }
            string where = $" AND source in ({string.Join(",", machineIds)})";

            using (IDbConnection conn = GetDbConnection())
            {
                // dtStart and dtEnd are sent as string parameters, and MySQL compares them with
                // Stime and Etime, so they must be in a form it reads as a date-time.
                var sql = $@"SELECT id,code,source as machineId,Stime,`set` AS FaultType,level,message,Etime,status
                                    FROM CNC_AlarmAnalysresult 
                                    WHERE Stime>=@dtStart AND Etime<=@dtEnd AND Etime > Stime {where}";
                // The query is awaited inside the using block, so the connection stays open until
                // the rows have been read.
                return await conn.QueryAsync<CncAlarmAnalysResult>(sql, new { dtStart, dtEnd });
            }
        }


        /// <summary>
        /// 获取带分页CNC报警记录
        /// </summary>
        public KeyValuePair<Pagination, IList<CncAlarmAnalysResult>> GetPagedAlarmAnalysResults(Pagination pagin, CncAlarmAnalysResultCondition condition)
        {
            // With no machines, the caller's pagination comes back untouched, and its
            // TotalItemCount is not set.
            if (!condition.MachinIds.Any())
            {
                return new KeyValuePair<Pagination, IList<CncAlarmAnalysResult>>(pagin, new List<CncAlarmAnalysResult>());
            }
            // WHERE 1=1 lets every later filter be appended with a leading AND.
            string strsql = $"WHERE 1=1 AND Etime > Stime ";
            var param = new DynamicParameters();
            string siteGroup = string.Join(",", condition.MachinIds);
            strsql += $" AND source in ({siteGroup})";
            // The time filter applies only when both bounds are set; a single bound is ignored.
            if (condition.STime != null && condition.ETime != null)
            {
                strsql += " AND Stime >= @STime AND Etime <= @ETime";
                param.Add("STime", condition.STime);
                param.Add("ETime", condition.ETime);
            }
            if (!string.IsNullOrWhiteSpace(condition.AlarmCode))
            {
                // The code is wrapped in % wildcards, so AlarmCode "12" also matches a code such
                // as "A1203".
                strsql += " AND code like @AlarmCode";
                param.Add("AlarmCode", $"%{condition.AlarmCode}%");
            }
            if (!string.IsNullOrWhiteSpace(condition.AlarmContent))
            {
                strsql += " AND message like @AlarmContent";
                param.Add("AlarmContent", $"%{condition.AlarmContent}%");
            }


            // CurrentPageIndex counts from 1, so page 3 with size 20 gives offset (3-1)*20 = 40,
            // and LIMIT 40,20 returns rows 41 to 60.
            int index = (pagin.CurrentPageIndex - 1) * pagin.PageSize;
            using (IDbConnection conn = GetDbConnection())
            {
                var selectDataSql = $@"SELECT id,code,source as machineId,Stime,`set` AS FaultType,level,message,Etime,status, IsFault
                                        FROM {DapperRepositoryBase.CncAlarmAnalysresult}
                                        {strsql} ORDER BY Stime DESC LIMIT {index},{pagin.PageSize}";
                // The count reuses the same WHERE text and parameters without LIMIT, so the total
                // covers every filtered row and not just this page.
                var countSql = $@"SELECT COUNT(*) AS CountNum FROM CNC_AlarmAnalysresult " + strsql;


                var data = conn.Query<CncAlarmAnalysResult>(selectDataSql, param).ToList();

                List<CncAlarmAnalysResult> finallyData = new List<CncAlarmAnalysResult>();

                foreach (var item in data)
                {
                    var queryMapSql = $@"SELECT `code`,source as machineId, message, FaultContent,FaultReason,FaultSolution,Remark,IsFault from {DapperRepositoryBase.CncAlarmAnalysresult} 
                                    WHERE source={item.machineId} AND `code`=@code AND FaultContent != '' LIMIT 0,1";
                    var map = conn.Query<CncAlarmAnalysResult>(queryMapSql, new { code = item.code }).FirstOrDefault();

                    if (map != null)
                    {
                        item.FaultContent = map.FaultContent;
                        item.FaultReason = map.FaultReason;
                        item.FaultSolution = map.FaultSolution;
                        item.Remark = map.Remark;
                        // Unlike the unpaged reader, this one also takes IsFault from the
                        // filled-in row.
                        item.IsFault = map.IsFault;
                    }

                    finallyData.Add(item);
                }


                // The caller's Pagination object is changed in place and returned with the page.
                pagin.TotalItemCount = conn.Query<int>(countSql, param).SingleOrDefault();

                return new KeyValuePair<Pagination, IList<CncAlarmAnalysResult>>(pagin, finallyData);
            }
        }

        /// <summary>
        /// 获取CNC报警记录
        /// </summary>
        public KeyValuePair<Pagination, IList<CncAlarmAnalysResult>> GetPagedAlarmAnalysResultsForEdit(Pagination pagin, CncAlarmAnalysResultCondition condition)
        {
            // There is no early return here: an empty machine list drops the machine filter and
            // covers all machines.
            string strsql = $"WHERE 1=1 AND Etime > Stime ";
            var param = new DynamicParameters();
            if (!string.IsNullOrWhiteSpace(condition.AlarmCode))
            {
                strsql += " AND code like @AlarmCode";
                param.Add("AlarmCode", $"%{condition.AlarmCode}%");
            }

            if (condition.MachinIds.Any())
            {
                var siteGroup = string.Join(",", condition.MachinIds);
                strsql += $" AND source in ({siteGroup})";
            }

            // Status "1" keeps alarms never marked (MarkTime null), "2" keeps marked ones, and any
            // other value adds no filter.
            if (!string.IsNullOrWhiteSpace(condition.Status))
            {
                if (condition.Status == "1")
                    strsql += " AND MarkTime is null ";
                else if (condition.Status == "2")
                    strsql += " AND MarkTime is not null ";
            }


            int index = (pagin.CurrentPageIndex - 1) * pagin.PageSize;
            using (IDbConnection conn = GetDbConnection())
            {

                // Rows are grouped into one entry per distinct code, machine, message, MarkTime
                // and IsFault, with AlertTimes as its occurrence count. Paging therefore applies
                // to groups, with the most frequent alarms first.
                var sql = $@"SELECT `code`,source as machineId, message,IsFault, COUNT(1) as AlertTimes,MarkTime from {DapperRepositoryBase.CncAlarmAnalysresult} 
                                     {strsql} GROUP BY `code`,source, message,MarkTime ,IsFault ORDER BY AlertTimes desc
                                     LIMIT {index},{pagin.PageSize}";

                // The grouped query is wrapped in a subquery, so COUNT(*) counts groups rather
                // than raw rows; its GROUP BY leaves out IsFault.
                var countSql = $@"SELECT COUNT(*) AS CountNum FROM (SELECT `code`,source as machineId, message,
                                        COUNT(1) as AlertTimes,MarkTime from CNC_AlarmAnalysresult " + strsql + @"
                                        GROUP BY `code`,source, message,MarkTime) as tb"
                ;

                var data = conn.Query<CncAlarmAnalysResult>(sql, param).ToList();

                List<CncAlarmAnalysResult> finallyData = new List<CncAlarmAnalysResult>();

                foreach (var item in data)
                {
                    // This lookup also reads MarkTime, which is copied onto the group so the edit
                    // view shows when the fault was last marked.
                    var querySql = $@"SELECT id,`code`,source as machineId, message, FaultContent,FaultReason,FaultSolution,Remark,IsFault,MarkTime from {DapperRepositoryBase.CncAlarmAnalysresult} 
                                    WHERE source={item.machineId} AND `code`=@code AND FaultContent != '' LIMIT 0,1";
                    var map = conn.Query<CncAlarmAnalysResult>(querySql, new { code = item.code }).FirstOrDefault();

                    if (map != null)
                    {
                        item.FaultContent = map.FaultContent;
                        item.FaultReason = map.FaultReason;
                        item.FaultSolution = map.FaultSolution;
                        item.Remark = map.Remark;
                        item.MarkTime = map.MarkTime;
                    }

                    finallyData.Add(item);
                }

                pagin.TotalItemCount = conn.Query<int>(countSql, param).SingleOrDefault();

                return new KeyValuePair<Pagination, IList<CncAlarmAnalysResult>>(pagin, finallyData);
            }
        }

        /// <summary>
        /// Sets the fault fields, IsFault and a MarkTime of the current local time on every row for
        /// this machine and code, and returns the affected-row count from Execute. A non-empty
        /// content makes these rows the source for later lookups, and the stamped MarkTime makes
        /// them count as marked for the Status filter.
        /// </summary>
        public int UpdateFaults(int source, string code, string content, string reason, string solution, string remark, int isfault)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                var sql = $@"UPDATE {DapperRepositoryBase.CncAlarmAnalysresult}
                              SET FaultContent = @content,
                                  FaultReason = @reason,FaultSolution = @solution,Remark = @remark, IsFault = {isfault}, MarkTime = '{DateTime.Now:yyyy-MM-dd HH:mm:ss}'
                                  WHERE `code` = @code AND source={source};";

                return conn.Execute(sql, new { content, reason, solution, remark, code });
            }
        }

        /// <summary>
        /// 获取CNC报警记录
        /// </summary>
        public IList<CncAlarmAnalysResult> GetNoPagedCncExceptionParamsSates(CncAlarmAnalysResultCondition condition)
        {
            // Only rows flagged IsFault = 1 are read. As in the edit reader, an empty machine list
            // means all machines.
            string strsql = $"WHERE 1=1 AND Etime > Stime AND IsFault = 1";
            var param = new DynamicParameters();
            if (condition.STime != null && condition.ETime != null)
            {
                strsql += " AND Stime >= @STime AND Etime <= @ETime";
                param.Add("STime", condition.STime);
                param.Add("ETime", condition.ETime);
            }
            if (condition.MachinIds.Any())
            {
                var siteGroup = string.Join(",", condition.MachinIds);
                strsql += $" AND source in ({siteGroup})";
            }

            using (IDbConnection conn = GetDbConnection())
            {
                var selectDataSql = $@"SELECT id,code,source as machineId,Stime,`set` AS FaultType,level,message,Etime,status,FaultContent,IsFault
                                         FROM CNC_AlarmAnalysresult
                                        {strsql} ORDER BY machineId,Stime DESC";

                // The rows are materialised into a list before the using block closes the
                // connection.
                return conn.Query<CncAlarmAnalysResult>(selectDataSql, param).ToList();
            }
        }

        /// <summary>
        /// Returns the code of the machine's newest status-1 alarm, or null from ExecuteScalar when
        /// the machine has none.
        /// </summary>
        public string MachineLastAlarmCode(int machineId)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                var sql = $@"SELECT code FROM {DapperRepositoryBase.CncAlarmAnalysresult} 
                                    WHERE status = 1 AND source = {machineId} AND Etime > Stime ORDER BY Stime DESC limit 0,1";

                return conn.ExecuteScalar<string>(sql);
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
