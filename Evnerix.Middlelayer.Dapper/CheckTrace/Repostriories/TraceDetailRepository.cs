/*
 * Reads and writes serial-number check records, which are a header row in evnerix_check_sn_trace
 * plus item rows in the active detail subtables that evnerix_project_subtable lists. The paging
 * and counting methods share one filter builder, GetCondition, and pick the same one of three
 * query shapes, so a page and its total agree. Detail reads query every subtable in parallel and
 * merge the results under a lock. Insert methods work inside one transaction: they write the
 * header, read back its identity, then write each item into the subtable whose validtime matches
 * the current year and month. The transaction is committed only after every row is written and
 * rolled back on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Dapper;
using Evnerix.Middlelayer.Dapper.CheckTrace.Data;
using Evnerix.Middlelayer.Common.Extensions;
using System.Threading.Tasks;
using Evnerix.Middlelayer.Common.Log;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Middlelayer.Dapper.CheckTrace.Repostriories
{
    /// <summary>
    /// Repository for serial-number check records. Each header row in evnerix_check_sn_trace owns
    /// per-item detail rows spread across monthly subtables listed in evnerix_project_subtable.
    /// </summary>
    public class TraceDetailRepository:TraceDbContext
    {
        /// <summary>
        /// Company and project go to TraceDbContext, which supplies the connection, the database
        /// names and the transaction helpers used below.
        /// </summary>
        public TraceDetailRepository(int companyId, int projectId) : base(companyId, projectId)
        {
            
        }
        /// <summary>
        /// 获取子表
        /// </summary>
        /// <param name="name">原表名</param>
        /// <returns></returns>
        public List<SubTable> GetSubTableList(string name)
        {
            // Each call opens its own connection, and the using block disposes it when the query
            // returns.
            using (IDbConnection conn = GetDbConnection())
            {
                // Only rows with status=1 count as active subtables. The detail methods use each
                // row's name, validtime, startid and endid.
                var sql = "select * from evnerix_project_subtable where tablename=@name and status=1";
                return conn.Query<SubTable>(sql, new { name }).ToList();
            }
        }
        /// <summary>
        /// 追溯分页
        /// </summary>
        /// <param name="sectionId"></param>
        /// <param name="productId"></param>
        /// <param name="materialId"></param>
        /// <param name="routeId"></param>
        /// <param name="checkType"></param>
        /// <param name="sn"></param>
        /// <param name="result"></param>
        /// <param name="ids"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="toexcel"></param>
        /// <returns></returns>
        public IEnumerable<SnTrace> GetSnTracePageList(List<int> sectionId, int productId, int materialId, int routeId,
            int checkType, string sn, string result, List<long> ids, string starttime, string endtime, int page,
            int pagesize,int projectid, string toexcel, int userId, int userCheck = 0, bool okContainsDeviation = true,int inspectionType=0)
        {
            // GetCondition fills this parameter bag as it builds the filter, so the same instance
            // must be passed to the query that uses the returned fragment.
            var parameters = new DynamicParameters();
            string condition = GetCondition(sectionId, productId, materialId, routeId, checkType, sn, result, ids,
                starttime, endtime,userId, userCheck, parameters);
            var limit = "";
            // A toexcel value of 0 means paging and any other value returns every row. For
            // example, page=3 and pagesize=20 give " limit 40,20", which skips the first 40 rows.
            if (toexcel.ToInt() == 0)
            {
                limit =string.Format( " limit {0},{1}", (page - 1) * pagesize, pagesize);
            }
            string sql;
            // This branch is checked before the inspectionType branch, so an "OK" or "2" result
            // with okContainsDeviation=false wins even when inspectionType is 2.
            if (!string.IsNullOrEmpty(result))
            {
                if (result.ToUpper() == "OK" || result == 2.ToString())
                {
                    if (!okContainsDeviation)
                    {
                        var baseName = GetDbName();
                        var midname = GetMidDataBaseName();
                        // The inspection table sits in a second database, so both tables are
                        // qualified. Each "or ... is null" test keeps traces that have no
                        // inspection row, which the left join would otherwise drop. A trace whose
                        // inspection result is '1' is kept, a trace with any other result is
                        // excluded, and a trace with no inspection row is kept.
                        sql = $@"select t.ID,t.ProductID,t.MaterialID,t.SectionID,t.WorkOrder,t.SN,t.Result,t.UserID,t.CreateTime,t.RouteID,t.CheckType
    from {baseName}.evnerix_check_sn_trace t left join {midname}.evnerix_check_sn_trace_inspection s on t.ID=s.trace_id
    where t.Status=1 and t.ProjectID={projectid} and (s.result='{1.ToString()}' or s.result is null) and 
    (s.status=1 or s.status is null) and (s.projectid={projectid} or s.projectid is null) {condition}
    order by t.CreateTime DESC {limit}";
                        return QueryList<SnTrace>(sql, parameters);
                    }
                }
            }

            // Keeps traces whose inspection row has inspection_type 2, plus traces that have no
            // inspection row at all.
            if (inspectionType == 2)
            {
                var baseName = GetDbName();
                var midname = GetMidDataBaseName();
                sql = $@"select t.ID,t.ProductID,t.MaterialID,t.SectionID,t.WorkOrder,t.SN,t.Result,t.UserID,t.CreateTime,t.RouteID,t.CheckType
    from {baseName}.evnerix_check_sn_trace t left join {midname}.evnerix_check_sn_trace_inspection s on t.ID=s.trace_id
    where t.Status=1 and t.ProjectID={projectid} and (s.inspection_type={2} or s.trace_id is NULL) and 
    (s.status=1 or s.status is null) and (s.projectid={projectid} or s.projectid is null) {condition}
    order by t.CreateTime DESC {limit}";
                return QueryList<SnTrace>(sql, parameters);
            }

                // Default shape: only the header table, with no join and no database qualifier.
                sql = $@"select t.ID,t.ProductID,t.MaterialID,t.SectionID,t.WorkOrder,t.SN,t.Result,t.UserID,t.CreateTime,t.RouteID,t.CheckType
    from evnerix_check_sn_trace t 
    where t.Status=1 and t.ProjectID={projectid} {condition}
    order by t.CreateTime DESC {limit}";
                return QueryList<SnTrace>(sql, parameters);
                
        }

        /// <summary>
        /// Follows the same branch order and filters as GetSnTracePageList without the limit
        /// clause, so the count matches the rows that paging walks through. All three branches
        /// share one connection.
        /// </summary>
        public long CountTrace(List<int> sectionId, int productId, int materialId, int routeId,
            int checkType, string sn, string result, List<long> ids, string starttime, string endtime,int projectid,int userId, int userCheck = 0, bool okContainsDeviation = true,int inspectionType=0)
        {
            using (var conn = GetDbConnection())
            {
                var parameters = new DynamicParameters();
                string condition = GetCondition(sectionId, productId, materialId, routeId, checkType, sn, result, ids,
                    starttime, endtime,userId, userCheck, parameters);
                if (!string.IsNullOrEmpty(result))
                {
                    if (result.ToUpper() == "OK" || result == 2.ToString())
                    {
                        if (!okContainsDeviation)
                        {
                            var baseName =GetDbName();
                            var midname = GetMidDataBaseName();
                            var sql = $@"select count(1) from {baseName}.evnerix_check_sn_trace t left join {midname}.evnerix_check_sn_trace_inspection s on t.ID=s.trace_id
                     where t.Status=1 and t.ProjectID={projectid} and (s.result='{1.ToString()}' or s.result is null) and 
                     (s.status=1 or s.status is null) and (s.projectid={projectid} or s.projectid is null) {condition}";
                            // ExecuteScalar<long> reads the single count(1) value.
                            return conn.ExecuteScalar<long>(sql, parameters);
                        }
                    }
                }
                if (inspectionType == 2)
                {
                    var baseName = GetDbName();
                    var midname = GetMidDataBaseName();
                    var sql = $@"select count(1) from {baseName}.evnerix_check_sn_trace t left join {midname}.evnerix_check_sn_trace_inspection s on t.ID=s.trace_id
                     where t.Status=1 and t.ProjectID={projectid} and (s.inspection_type={2} ||  s.trace_id is NULL) and
                    (s.status=1 or s.status is null) and (s.projectid={projectid} or s.projectid is null) {condition}";
                    return conn.ExecuteScalar<long>(sql, parameters);
                }
                // Default count over the header table alone, using the same condition and
                // parameter bag.
                return conn.ExecuteScalar<long>($@"select count(1) from evnerix_check_sn_trace t 
                     where t.Status=1 and t.ProjectID={projectid} {condition}", parameters);
            }
        }

        private string GetCondition(List<int> sectionId, int productId, int materialId, int routeId,
            int checkType, string sn, string result, List<long> ids, string starttime, string endtime,int userId, int userCheck,
            DynamicParameters parameters)
        {
            string condition = string.Empty;
            if (sectionId.Any())
            {
                condition += " and t.SectionID in ("+string.Join(",",sectionId)+")";
            }

            // userCheck only requires that some user is set. A positive userId later also adds an
            // exact match, and both fragments then apply.
            if (userCheck > 0)
            {
                condition += " and t.UserID>0";
            }
            if (productId > 0)
            {
                condition += $" and t.ProductID={productId}";
            }
            if (materialId > 0)
            {
                condition += $" and t.MaterialID={materialId}";
            }
            if (routeId > 0)
            {
                condition += $" and t.RouteID={routeId}";
            }
            if (checkType > 0)
            {
                condition += $" and t.CheckType={checkType}";
            }
            if (!string.IsNullOrEmpty(sn))
            {
                condition += " and t.SN=@sn";
                parameters.Add("sn", sn);
            }
            if (!string.IsNullOrEmpty(result))
            {
                condition += " and t.Result=@result";
                parameters.Add("result", result);
            }
            if (ids.Any())
            {
                condition += $" and t.ID in (" + String.Join(",", ids) + ")";
            }
            // The time range applies only when both bounds are given, and one bound alone is
            // ignored. Both ends are inclusive.
            if (!string.IsNullOrEmpty(starttime) && !string.IsNullOrEmpty(endtime))
            {
                condition += " and t.CreateTime<=@endtime and t.CreateTime >= @starttime";
                parameters.Add("endtime", endtime);
                parameters.Add("starttime", starttime);
            }
            if (userId > 0)
            {
                condition += $" and t.UserID={userId}";
            }
            return condition;
        }

        /// <summary>
        /// ToList materializes the rows before the using block disposes the connection.
        /// </summary>
        private List<T> QueryList<T>(string sql, object parameters)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                return conn.Query<T>(sql, parameters).ToList();
            }
        }

        /// <summary>
        /// QuerySingleOrDefault returns null when no active row matches the id and project.
        /// </summary>
        public SnTrace GetSnTrace(long id,int projectid)
        {
            using (IDbConnection conn = GetDbConnection())
            {
                var sql =$"select * from evnerix_check_sn_trace where ID={id} and Status=1 and ProjectID={projectid}";
                return conn.QuerySingleOrDefault<SnTrace>(sql);
            }
        }
        /// <summary>
        /// 检测详情
        /// </summary>
        /// <param name="traceId"></param>
        /// <returns></returns>
        public IEnumerable<SnTraceDetail> GetSingleTraceDetailList(long traceId, int projectid)
        {
            // All parallel workers append to this one list, so every AddRange must hold its lock.
            var snTraces = new List<SnTraceDetail>();
            var tables = GetSubTableList("evnerix_check_sn_trace_detail");
            if (tables.Count > 0)
            {
                // One worker per subtable. Each subtable's rows are ordered by CreateTime, but the
                // merged list follows the order in which workers finish.
                Parallel.ForEach(tables, new ParallelOptions() {MaxDegreeOfParallelism = tables.Count},
                    (t) =>
                    {
                        // If traceId is not positive, the helper drops the TraceID filter and
                        // returns every active detail of the project in that subtable.
                        var details = GetSingleTraceDetails(t, traceId, projectid);
                        lock (snTraces)
                        {
                            snTraces.AddRange(details);
                        }
                    });
            }
            Task.WaitAll();
            // Returns an empty list when no subtable is registered.
            return snTraces.ToList();
        }

        /// <summary>
        /// Builds a per-subtable query whose table name comes from the SubTable row. The TraceID
        /// filter is added only for a positive traceId.
        /// </summary>
        private IEnumerable<SnTraceDetail> GetSingleTraceDetails(SubTable table, long traceId, int projectid)
        {
            string condition = string.Empty;
            if (traceId > 0)
            {
                condition += $" and TraceID={traceId}";
            }
            var sql = $@"select ID,ItemID,TraceID,Result,Value,ItemName
from {table.name}
where Status=1 and ProjectID={projectid} {condition}
order by CreateTime";
            return GetDataList<SnTraceDetail>(sql);
        }


        /// <summary>
        /// Returns false without writing anything when no detail subtable exists. Otherwise it
        /// returns true on commit and false after a logged rollback.
        /// </summary>
        public bool InsertTraceDetail(SnTrace trace, List<SnTraceDetailList> details,int projectid)
        {
            var tables = GetSubTableList("evnerix_check_sn_trace_detail");
            if (!tables.Any())
            {
                return false;
            }
            using (IDbConnection conn = GetDbConnection())
            {
                // time is captured once and decides which monthly subtable receives the details.
                var time = DateTime.Now;
                IDbTransaction transaction = BeginTransaction(conn);
                try
                {
                    // Formatting with the invariant culture keeps the timestamp literal in a fixed
                    // form. The header and all of its details share this one value.
                    var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    var sql = "insert into evnerix_check_sn_trace (SN,ProductID,MaterialID,SectionID,MachineID,WorkOrder,RouteID," +
                              $"UserID,Result,CreateTime,ProjectID,Status,CheckType) values(@SN,{trace.ProductID},{trace.MaterialID},{trace.SectionID},{trace.MachineID}," +
                              $"@WorkOrder,{trace.RouteID},{trace.UserID},@Result,'{now}',{projectid},1,{trace.CheckType});";
                    //插入ID
                    sql = sql + "SELECT @@identity;";
                    // The insert and SELECT @@identity run as one batch on the same connection and
                    // transaction, so the identity read back is the new header's ID, which the
                    // detail rows then reference.
                    var ID = conn.Query<long>(sql, new { trace.SN, trace.WorkOrder, trace.Result }, transaction).FirstOrDefault();
                    foreach (var detail in details)
                    {
                        // The subtable must have a validtime in the same year and month as time.
                        // If none matches, the details are skipped, while the header is still
                        // committed and true is returned.
                        var table = tables.FirstOrDefault(t => t.validtime.Year == time.Year && t.validtime.Month == time.Month);
                        if (table != null)
                        {
                            // A null Value leaves the Value column out of the insert. A present
                            // Value is written with the invariant culture, so 1.5 becomes "1.5"
                            // regardless of locale.
                            if (detail.Value.HasValue)
                            {
                                var detailSql =
                                    $"insert into {table.name}(TraceID,MachineID,SN,ItemID,ItemName,Value,Result,CreateTime,ProjectID,Status) values" +
                                    $"({ID},{trace.MachineID},@SN,{detail.ItemID},@ItemName,{detail.Value.Value.ToString(CultureInfo.InvariantCulture)}," +
                                    $"@Result,'{now}',{projectid},1)";
                                conn.Execute(detailSql, new { trace.SN, detail.ItemName, detail.Result }, transaction);
                            }
                            else
                            {
                                var detailSql =
                                    $"insert into {table.name}(TraceID,MachineID,SN,ItemID,ItemName,Result,CreateTime,ProjectID,Status) values" +
                                    $"({ID},{trace.MachineID},@SN,{detail.ItemID},@ItemName," +
                                    $"@Result,'{now}',{projectid},1)";
                                conn.Execute(detailSql, new { trace.SN, detail.ItemName, detail.Result }, transaction);
                            }
                        }
                    }

                    // The commit comes only after the header and every detail are written, so a
                    // failure anywhere removes all of them through the rollback below.
                    Commit(transaction, conn);
                    return true;
                }
                catch (Exception e)
                {
                    // The exception is logged and turned into a false return, so callers never see
                    // it.
                    Logger.WriteLineError(e.ToString());
                    Rollback(transaction, conn);
                    return false;
                }
            }
        }

        /// <summary>
        /// Soft-deletes by setting Status=0 on the header and on that trace's rows in every active
        /// subtable, in one transaction. Rows are matched by ID or TraceID alone.
        /// </summary>
        public bool DeleteData(long id)
        {
            var tables = GetSubTableList("evnerix_check_sn_trace_detail");
            
            using (IDbConnection conn = GetDbConnection())
            {
                IDbTransaction transaction = BeginTransaction(conn);
                try
                {
                    var sql = $"update evnerix_check_sn_trace set Status={0} where ID={id}";
                    conn.Execute(sql, null, transaction);
                    // Every subtable is updated because the month the detail rows were written in
                    // is not known here.
                    foreach (var t in tables)
                    {
                        var detailsql = $"update {t.name} set Status={0} where TraceID={id}";
                        conn.Execute(detailsql, null, transaction);
                    }
                    
                    Commit(transaction, conn);
                    return true;
                }
                catch
                {
                    // The exception is swallowed without logging, and the caller only gets false.
                    Rollback(transaction, conn);
                    return false;
                }
            }
        }
        /// <summary>
        /// Same as DeleteData, but only the detail rows are marked Status=0 and the header stays
        /// active.
        /// </summary>
        public bool DeleteDetail(long id)
        {
            var tables = GetSubTableList("evnerix_check_sn_trace_detail");

            using (IDbConnection conn = GetDbConnection())
            {
                IDbTransaction transaction = BeginTransaction(conn);
                try
                {
                    foreach (var t in tables)
                    {
                        var detailsql = $"update {t.name} set Status={0} where TraceID={id}";
                        conn.Execute(detailsql, null, transaction);
                    }

                    Commit(transaction, conn);
                    return true;
                }
                catch
                {
                    Rollback(transaction, conn);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the new header ID, or 0 when no subtable exists or the transaction is rolled
        /// back. resDetails collects the detail objects that were inserted, each carrying its new
        /// row ID.
        /// </summary>
        public long InsertTraceDetailReturnTraceIdNumberIndex(SnTrace trace, List<SnTraceDetailList> details,
            int projectid, out List<SnTraceDetailList> resDetails)
        {
            // The out list is assigned first so that it is set on every return path, including the
            // early return of 0.
            resDetails = new List<SnTraceDetailList>();
            var tables = GetSubTableList("evnerix_check_sn_trace_detail");
            if (!tables.Any())
            {
                return 0;
            }
            using (IDbConnection conn = GetDbConnection())
            {
                var time = DateTime.Now;
                IDbTransaction transaction = BeginTransaction(conn);
                try
                {
                    // Unlike InsertTraceDetail, the rows are stamped with trace.CreateTime, while
                    // the subtable is still chosen by the current clock.
                    var now = trace.CreateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    var sql = "insert into evnerix_check_sn_trace (SN,ProductID,MaterialID,SectionID,MachineID,WorkOrder,RouteID," +
                              $"UserID,Result,CreateTime,ProjectID,Status,CheckType) values(@SN,{trace.ProductID},{trace.MaterialID},{trace.SectionID},{trace.MachineID}," +
                              $"@WorkOrder,{trace.RouteID},{trace.UserID},@Result,'{now}',{projectid},1,{trace.CheckType});";
                    //插入ID
                    sql = sql + "SELECT @@identity;";
                    var ID = conn.Query<long>(sql, new { trace.SN, trace.WorkOrder, trace.Result }, transaction).FirstOrDefault();
                    foreach (var detail in details)
                    {
                        
                        var table = tables.FirstOrDefault(t => t.validtime.Year == time.Year && t.validtime.Month == time.Month);
                        if (table != null)
                        {
                            if (detail.Value.HasValue)
                            {
                                var detailSql =
                                    $"insert into {table.name}(TraceID,MachineID,SN,ItemID,ItemName,Value,Result,CreateTime,ProjectID,Status) values" +
                                    $"({ID},{trace.MachineID},@SN,{detail.ItemID},@ItemName,{detail.Value.Value.ToString(CultureInfo.InvariantCulture)}," +
                                    $"@Result,'{now}',{projectid},1);";
                                // Adding SELECT @@identity returns each detail's new ID in the
                                // same round trip.
                                detailSql = detailSql + "SELECT @@identity;";
                                // The caller's detail instance is changed in place. Its ID is set
                                // before it is added to resDetails.
                                detail.ID = conn.Query<long>(detailSql, new { trace.SN, detail.ItemName, detail.Result }, transaction).FirstOrDefault();
                                resDetails.Add(detail);
                            }
                            else
                            {
                                var detailSql =
                                    $"insert into {table.name}(TraceID,MachineID,SN,ItemID,ItemName,Result,CreateTime,ProjectID,Status) values" +
                                    $"({ID},{trace.MachineID},@SN,{detail.ItemID},@ItemName," +
                                    $"@Result,'{now}',{projectid},1);";
                                detailSql = detailSql + "SELECT @@identity;";
                                detail.ID = conn.Query<long>(detailSql, new { trace.SN, detail.ItemName, detail.Result }, transaction).FirstOrDefault();
                                resDetails.Add(detail);
                            }
                        }
                    }

                    Commit(transaction, conn);
                    return ID;
                }
                catch (Exception e)
                {
                    Logger.WriteLineError("Insert Trace Detail Data Error:" + e.ToString());
                    Rollback(transaction, conn);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Adds details to the existing header trace.ID instead of inserting a header, and updates
        /// the header's Result inside the same transaction. Returns false when no subtable exists
        /// or the transaction is rolled back.
        /// </summary>
        public bool InsertTraceOnlyDetailsReturnNumerIndex(SnTrace trace, List<SnTraceDetailList> details, int projectid,
            string result, out List<SnTraceDetailList> resDetails)
        {
            resDetails = new List<SnTraceDetailList>();
            var tables = GetSubTableList("evnerix_check_sn_trace_detail");
            if (!tables.Any())
            {
                return false;
            }
            using (IDbConnection conn = GetDbConnection())
            {
                var time = DateTime.Now;
                IDbTransaction transaction = BeginTransaction(conn);
                try
                {
                    // The comparison is ordinal and case-sensitive, so "ok" against "OK" still
                    // triggers the update. The update touches only an active row of this project.
                    if (trace.Result != result)
                    {
                        var updatesql =
                            $"update evnerix_check_sn_trace set Result=@result where ID={trace.ID} and Status=1 and ProjectID={projectid}";
                        conn.Execute(updatesql, new { result }, transaction);
                    }
                    // The new details take the header's CreateTime as their timestamp.
                    var now = trace.CreateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    foreach (var detail in details)
                    {
                        // The target subtable comes from the current month, which may differ from
                        // the month of trace.CreateTime used as the timestamp.
                        var table = tables.FirstOrDefault(t => t.validtime.Year == time.Year && t.validtime.Month == time.Month);
                        if (table != null)
                        {
                            if (detail.Value.HasValue)
                            {
                                var detailSql =
                                    $"insert into {table.name}(TraceID,MachineID,SN,ItemID,ItemName,Value,Result,CreateTime,ProjectID,Status) values" +
                                    $"({trace.ID},{trace.MachineID},@SN,{detail.ItemID},@ItemName,{detail.Value.Value.ToString(CultureInfo.InvariantCulture)}," +
                                    $"@Result,'{now}',{projectid},1);";
                                detailSql = detailSql + "SELECT @@identity;";
                                detail.ID = conn.Query<long>(detailSql, new { trace.SN, detail.ItemName, detail.Result }, transaction).FirstOrDefault();
                                resDetails.Add(detail);
                            }
                            else
                            {
                                var detailSql =
                                    $"insert into {table.name}(TraceID,MachineID,SN,ItemID,ItemName,Result,CreateTime,ProjectID,Status) values" +
                                    $"({trace.ID},{trace.MachineID},@SN,{detail.ItemID},@ItemName," +
                                    $"@Result,'{now}',{projectid},1);";
                                detailSql = detailSql + "SELECT @@identity;";
                                detail.ID = conn.Query<long>(detailSql, new { trace.SN, detail.ItemName, detail.Result }, transaction).FirstOrDefault();
                                resDetails.Add(detail);
                            }
                        }
                    }
                    Commit(transaction, conn);
                    return true;
                }
                catch (Exception e)
                {
                    Logger.WriteLineError("Insert Trace Detail Data Error:" + e.ToString());
                    Rollback(transaction, conn);
                    return false;
                }
            }
        }
        /// <summary>
        /// 根据测试项目获取TraceId
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="traceId"></param>
        /// <param name="itemIds"></param>
        /// <param name="itemName"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public IEnumerable<long> GetTraceIdList(List<long> ids, long traceId, List<int> itemIds, string itemName,
            string starttime, string endtime,int projectid)
        {
            // Collects TraceIDs from every subtable in parallel. Each subtable groups its own
            // rows, so a trace with detail rows in several subtables appears once per subtable.
            var snTraceIds = new List<long>();
            var tables = GetSubTableList("evnerix_check_sn_trace_detail");
            if (tables.Any())
            {
                // The lock around AddRange is needed because the workers share snTraceIds.
                Parallel.ForEach(tables, new ParallelOptions() {MaxDegreeOfParallelism = tables.Count}, (t) =>
                {
                    var traceIds = GetSnTraceIds(t, ids, traceId, itemIds, itemName, starttime,
                        endtime,projectid);
                    lock (snTraceIds)
                    {
                        snTraceIds.AddRange(traceIds);
                    }
                });
                Task.WaitAll();
            }
            
            return snTraceIds.ToList();
        }

        /// <summary>
        /// ids are detail row IDs. Each is tested against this subtable's startid to endid range,
        /// and the subtable for the current month has no upper bound. For example, with startid
        /// 1000 and endid 1999, ids [500,1500,2500] leave [1500]. If no id falls in range, an empty
        /// list is returned without querying.
        /// </summary>
        private IEnumerable<long> GetSnTraceIds(SubTable table, List<long> ids, long traceId, List<int> itemIds,
            string itemName, string starttime, string endtime,int projectid)
        {
            var condition = string.Empty;
            var parameters = new DynamicParameters();
            var start = starttime.ToDateTime();
            var end = endtime.ToDateTime();
            if (ids.Any())
            {
                var idList = new List<long>();
                // The current-month subtable is found by comparing validtime with the clock,
                // because its endid does not yet bound newly inserted rows.
                if (DateTime.Now.Year == table.validtime.Year && DateTime.Now.Month == table.validtime.Month)
                {
                    idList = ids.Where(t => t >= table.startid).ToList();
                }
                else
                {
                    idList = ids.Where(t => t <= table.endid && t >= table.startid).ToList();
                }

                if (idList.Any())
                {
                    condition = " and ID in (" + string.Join(",", idList) + ") ";
                }
                else
                {
                    return new List<long>();
                }
            }
            // A positive traceId narrows the search to one header.
            if (traceId > 0)
            {
                condition += $" and TraceID={traceId}";
            }

            if (!string.IsNullOrEmpty(itemName))
            {
                condition += " and ItemName=@itemName";
                parameters.Add("itemName", itemName);
            }
            // itemIds must not be null. An empty list adds no ItemID filter.
            if (itemIds.Any())
            {
                condition += " and ItemID in (" + string.Join(",", itemIds) + ")";
            }
            // Unlike GetCondition, both time bounds are always bound here, so the query always
            // filters on CreateTime.
            parameters.Add("endtime", endtime);
            parameters.Add("starttime", starttime);
            // group by TraceID returns each matching trace once per subtable.
            var sql = $@"select TraceID
    from {table.name}
    where Status=1 and ProjectID={projectid} and CreateTime<=@endtime and 
    CreateTime>=@starttime {condition} 
    group by TraceID ";
            return QueryList<long>(sql, parameters);
        }


        /// <summary>
        /// There is nothing to release here, because each method disposes its own connection in a
        /// using block.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
