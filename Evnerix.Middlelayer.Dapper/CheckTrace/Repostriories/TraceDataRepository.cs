/*
 * Reads and updates serial-number trace records for one company and project through Dapper, each
 * method opening its own connection from the base class's GetDbConnection and closing it before
 * returning. Trace detail rows are spread over sub-tables listed in evnerix_project_subtable;
 * GetSingleTraceDetailList looks those up by name, queries each one in parallel and merges the
 * rows into one list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Evnerix.Middlelayer.Dapper.CheckTrace.Data;

namespace Evnerix.Middlelayer.Dapper.CheckTrace.Repostriories
{
    public class TraceDataRepository : TraceDbContext
    {
        public TraceDataRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        /// <summary>
        /// Only sub-tables with status 1 are returned; an unknown name gives an empty list, which
        /// makes GetSingleTraceDetailList return no rows.
        /// </summary>
        public List<SubTable> GetSubTableList(string name)
        {
            using (var conn = GetDbConnection())
            {
                string sql = "select * from evnerix_project_subtable where tablename=@name and status=1";
                return conn.Query<SubTable>(sql, new { name }).ToList();
            }
        }

        #region trace

        /// <summary>
        /// 获取trace
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SnTrace> GetSnTraceList(int projectid)
        {
            // Rows with UserID 0 or less are excluded, and ordering by CreateTime puts the
            // earliest traces first.
            var sql = $@"select ID,ProductID,MaterialID,SectionID,WorkOrder,SN,Result,UserID,CreateTime,RouteID,CheckType
                from {"evnerix_check_sn_trace"}
                where Status={1} and ProjectID={projectid} and UserID>0
                order by CreateTime";
            return  GetDataList<SnTrace>(sql);
        }

        /// <summary>
        /// 获取trace的所有detail
        /// </summary>
        /// <param name="traceId"> </param>
        /// <returns></returns>
        public IEnumerable<SnTraceDetail> GetSingleTraceDetailList(long traceId,int projectid)
        {
            List<SnTraceDetail> snTraces = new List<SnTraceDetail>();
            List<SubTable> subTables = GetSubTableList("evnerix_check_sn_trace_detail");
            if (subTables.Count > 0)
            {
                // One worker per sub-table: with three sub-tables up to three queries run at once,
                // each on its own connection, and ForEach returns only after all have finished.
                Parallel.ForEach(subTables, new ParallelOptions { MaxDegreeOfParallelism = subTables.Count }, t =>
                {
                    var details = GetSingleTraceDetails(t, traceId, projectid);
                    // List<T> is not thread-safe, so the lock serializes the merges; rows from
                    // different sub-tables arrive in no fixed order.
                    lock (snTraces)
                    {
                        snTraces.AddRange(details);
                    }
                });
            }
            Task.WaitAll();
            return snTraces.ToList();
        }

        private IEnumerable<SnTraceDetail> GetSingleTraceDetails(SubTable table, long traceId,int projectid)
        {
            string sqlTrace = string.Empty;
            // A traceId of 0 or less drops the TraceID filter, so every active detail row of the
            // project in this sub-table is returned.
            if (traceId > 0)
            {
                sqlTrace += $" and TraceID={traceId}";
            }
            string sql = $@"select ID,ItemID,TraceID,Result,Value,ItemName,SN
                from {table.name}
                where Status=1 and ProjectID={projectid} {sqlTrace}";
            return GetDataList<SnTraceDetail>(sql);
        }

        /// <summary>
        /// 获取单个序列号trace
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public SnTrace GetSnTrace(long id,int projectid)
        {
            using (var conn = GetDbConnection())
            {
                var sql = $@"select * from {"evnerix_check_sn_trace"} where ID={id} and Status={1} and ProjectID={projectid}";
                // Returns null when no active row matches; Dapper throws if more than one does.
                return conn.QuerySingleOrDefault<SnTrace>(sql);
            }
        }
        /// <summary>
        /// 更新工单
        /// </summary>
        public void UpdateSnTraceWorkOrder(long id,string workorder,int projectid)
        {
            using (var conn = GetDbConnection())
            {
                // Only an active row of this project is changed; if none matches, nothing happens
                // and no error is raised.
                var sql = $"update {"evnerix_check_sn_trace"} set WorkOrder=@workorder where ID={id} and Status={1} and ProjectID={projectid}";
                conn.Execute(sql, new { workorder });
            }
        }
        #endregion


        /// <summary>
        /// Nothing to release here, since each method disposes its own connection.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
