/*
 * Queries and edits per-machine yield rows in evnerix_location_yield: rows in a date range, the
 * first day found in a range, latest rows, paged lists, OEE loss totals and distinct types. Each
 * method starts a WHERE string at 1=1 and appends one clause per filter it is given; id lists are
 * joined into IN (...) text, and most other values are formatted inline. Only channel,
 * workOrderId, the work-order list and the date bounds of one overload are bound as parameters.
 * Each query opens its own connection through the base class, and failures are logged or ignored
 * and become empty results, 0 or false.
 */
namespace Evnerix.Middlelayer.Dapper
{
    using global::Dapper;
    using Evnerix.Middlelayer.Common.Helpers;
    using Evnerix.Middlelayer.Common.Log;
    using Evnerix.Middlelayer.Log;
    using Evnerix.Middlelayer.Dapper.ResultData;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// 设备产量数据表
    /// </summary>
    public class LocationYieldRepository : DapperRepositoryBase
    {
        public LocationYieldRepository(int companyId, int projectId)
            : base(companyId, projectId)
        {
        }
        /// <summary>
        /// 获取 设备产量数据
        /// </summary>
        /// <param name="sdate"></param>
        /// <param name="edate"></param>
        /// <returns></returns>  
        public IEnumerable<LocationYield> GetLocationYields(string channel, IEnumerable<int> machineIds, DateTime sdate, DateTime edate)
        {
            // GetUnixByShortDate returns an int, so the bounds are Unix seconds. They are compared
            // inclusively with unix_timestamp(dataTime).
            int sdate_unix = UnixTimeHelper.GetUnixByShortDate(sdate.ToString());
            int edate_unix = UnixTimeHelper.GetUnixByShortDate(edate.ToString());
            string where = "WHERE 1=1";

            where += string.Format(" AND unix_timestamp(dataTime) >= '{0}' AND unix_timestamp(dataTime)<= '{1}' ", sdate_unix, edate_unix);

            // A blank or whitespace channel applies no section filter. Otherwise the channel is
            // bound as @channel; the parameter object carries channel even when the clause is
            // absent.
            if (!string.IsNullOrWhiteSpace(channel))
            {
                where += " AND sectionID = @channel ";
            }

            // A null or empty machine list means all machines, not none.
            if (machineIds != null && machineIds.Any())
            {
                where += " AND machineID in (" + string.Join(",", machineIds) + ")";
            }

            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    string sqlString = "SELECT * FROM evnerix_location_yield " + where + " ORDER BY machineID, dataTime";
                    Logger.WriteLineInfo("sql:" + sqlString);
                    // buffered: true reads every row before the using block disposes the
                    // connection, so the returned sequence can still be enumerated afterwards.
                    return conn.Query<LocationYield>(sql: sqlString, param: new { channel }, buffered: true);
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
                return new List<LocationYield>();
            }
        }
        /// <summary>
        /// 获取 设备产量数据
        /// </summary>
        /// <param name="sdate"></param>
        /// <param name="edate"></param>
        /// <returns></returns>  
        public IEnumerable<LocationYield> GetLocationYields(IEnumerable<int> machineIds, DateTime sdate, DateTime edate)
        {
            // As in the overload above, both dates are reduced to short-date Unix seconds.
            var range = new { sdate_unix = UnixTimeHelper.GetUnixByShortDate(sdate.ToString()), edate_unix = UnixTimeHelper.GetUnixByShortDate(edate.ToString()) };
            // Unlike the first overload, the bounds are bound as parameters from range, and the
            // same object serves both queries below.
            string where = "WHERE 1=1";
            where += " AND unix_timestamp(dataTime) >= @sdate_unix AND unix_timestamp(dataTime) <= @edate_unix";

            if (machineIds != null && machineIds.Any())
            {
                where += " AND machineID in (" + string.Join(",", machineIds) + ")";
            }

            // ORDER BY id ascending with limit 1 picks the lowest id in the range, which is taken
            // as the reference day.
            string sqlString = @"SELECT * FROM evnerix_location_yield " + where + " ORDER BY id limit 0,1";
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // QueryFirst throws when no row matches, so a range with no rows reaches the
                    // catch below and yields an empty list.
                    var firstYield = conn.QueryFirst<LocationYield>(sqlString, range);
                    //获取最新的日期
                    if (firstYield != null)
                    {
                        where += " AND dataTime >= '" + firstYield.dataTime.Date.ToString("yyyy-MM-dd") + "' AND dataTime < '" + firstYield.dataTime.AddDays(1).Date.ToString("yyyy-MM-dd") + "'";
                        // The second query keeps all earlier filters and adds that row's calendar
                        // day. A first row stamped mid-afternoon limits the result to midnight of
                        // that day up to midnight of the next, at most 500 rows in id order.
                        sqlString = @"SELECT * FROM evnerix_location_yield " + where + "  ORDER BY id limit 0,500";
                        return conn.Query<LocationYield>(sql: sqlString, param: range, buffered: true);
                    }
                    else
                    {
                        return new List<LocationYield>();
                    }

                }
            }
            catch
            {
                // The bare catch logs nothing, unlike most methods here, and turns any error into
                // an empty list.
                return new List<LocationYield>();
            }
        }

        public IEnumerable<LocationYield> GetTopLocationYields()
        {
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // Returns the ten rows with the highest id across all machines and dates,
                    // highest first, with no filter at all.
                    string sqlString = @"SELECT * FROM evnerix_location_yield ORDER BY id desc Limit 0,10";
                    return conn.Query<LocationYield>(sql: sqlString, buffered: true);
                }
            }
            catch
            {
                return new List<LocationYield>();
            }
        }

        /// <summary>
        /// 查找结束日期之前的最新数据
        /// </summary>
        /// <param name="machineIds"></param>
        /// <param name="edate"></param>
        /// <returns></returns>
        public IEnumerable<LocationYield> GetLastLocationYieldsData(IEnumerable<int> machineIds, DateTime edate)
        {
            // Only the end date is used; rows whose startTime is before it are candidates.
            int edate_unix = UnixTimeHelper.GetUnixByShortDate(edate.ToString());
            string where = "WHERE 1=1";

            where += string.Format(" AND unix_timestamp(startTime)< '{0}' ", edate_unix);

            // Unlike GetLocationYields, a null or empty machine list returns nothing instead of
            // dropping the filter.
            if (machineIds != null && machineIds.Any())
            {
                where += " AND machineID in (" + string.Join(",", machineIds) + ")";
            }
            else
            {
                return new List<LocationYield>();
            }

            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // LIMIT 2 applies to all listed machines together, so both latest rows by
                    // endTime may come from one machine.
                    string sqlString = "SELECT * FROM evnerix_location_yield " + where + " ORDER BY endTime DESC LIMIT 2";
                    Logger.WriteLineInfo("sql:" + sqlString);
                    return conn.Query<LocationYield>(sql: sqlString, buffered: true);
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
                return new List<LocationYield>();
            }
        }

        /// <summary>
        /// Works like the first GetLocationYields but filters by section ids and maps rows to
        /// LocationYields; without section ids it returns an empty list before querying.
        /// </summary>
        public IEnumerable<LocationYields> GetLocationYieldsBySectionIds(IEnumerable<int> sectionIds, DateTime sdate, DateTime edate)
        {
            int sdate_unix = UnixTimeHelper.GetUnixByShortDate(sdate.ToString());
            int edate_unix = UnixTimeHelper.GetUnixByShortDate(edate.ToString());
            string where = "WHERE 1=1";

            where += string.Format(" AND unix_timestamp(dataTime) >= '{0}' AND unix_timestamp(dataTime)<= '{1}' ", sdate_unix, edate_unix);

            if (sectionIds != null && sectionIds.Any())
            {
                where += " AND sectionID in (" + string.Join(",", sectionIds) + ")";
            }
            else
            {
                return new List<LocationYields>();
            }

            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    string sqlString = "SELECT * FROM evnerix_location_yield " + where + " ORDER BY machineID, dataTime";
                    Logger.WriteLineInfo("sql:" + sqlString);
                    return conn.Query<LocationYields>(sql: sqlString, buffered: true);
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
                return new List<LocationYields>();
            }
        }

        /// <summary>
        /// 获取 设备产量数据
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>  
        public async Task<PagedCollectionResult<LocationYield>> GetLocationYieldDataAsync(IEnumerable<int> machines, int type, int start, int end, int page, int pagesize)
        {
            // start and end are used as given, already in Unix seconds. Rows with subtraction of 0
            // or less are left out of both the count and the page.
            string where = "WHERE 1=1";
            where += string.Format(" AND unix_timestamp(dataTime) >= '{0}' AND unix_timestamp(dataTime)<= '{1}' and subtraction > 0 ", start, end);

            if (machines != null && machines.Any())
            {
                where += " AND machineID in (" + string.Join(",", machines) + ")";
            }

            // A type of 0 means any type.
            if (type != 0)
            {
                where += $" AND type = {type}";
            }

            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    string sqlCount = "SELECT count(*) FROM evnerix_location_yield " + where + " ORDER BY machineID, dataTime ;";
                    // The total uses the same WHERE clause as the page query, so it counts every
                    // matching row, not just one page; the ORDER BY does not change the count.
                    int count = conn.ExecuteScalar<int>(sqlCount);

                    // page counts from 1: page 3 with pagesize 20 gives OFFSET 40, which returns
                    // rows 41 to 60.
                    string sqlString = $"SELECT * FROM {LocationYieldTb} {where} ORDER BY machineID, dataTime LIMIT {pagesize} OFFSET {(page - 1) * pagesize};";

                    // The page is awaited inside the using block, so the connection stays open
                    // until both the count and the page have been read.
                    return new PagedCollectionResult<LocationYield>(await conn.QueryAsync<LocationYield>(sqlString), count);
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
                return new PagedCollectionResult<LocationYield>(new List<LocationYield>(), 0);
            }
        }
        /// <summary>
        /// 停机原因 编辑 
        /// </summary>
        /// <returns></returns>
        public bool UpdateLocationYieldStopMachine(int machine, int type, int start, int end, string workOrderId = "")
        {
            bool res = false;
            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // Matches one machine's rows whose endTime falls within start..end inclusive.
                    // type is written as a quoted literal, and workOrderId is bound, defaulting to
                    // an empty string.
                    string sqlString = $"UPDATE `{LocationYieldTb}` SET  `type` = '{type}' , `workOrderId` = @workOrderId WHERE unix_timestamp(endTime) >= '{start}' and unix_timestamp(endTime) <= '{end}' and machineID ={machine};";

                    var result = conn.Execute(sqlString, new { workOrderId });
                    // Any updated row counts as success; no match or a caught error returns false.
                    if (result > 0)
                        res = true;
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
            }

            return res;
        }

        /// <summary>
        /// 停机原因 编辑 
        /// </summary>
        /// <returns></returns>
        public async Task<bool> UpdateLocationYieldStopMachineAsync(int machine, int type, int start, int end, string workOrderId = "")
        {
            // Runs the synchronous update on a thread-pool thread and passes its result through;
            // that method already catches exceptions, so the task completes with false rather than
            // failing.
            return await Task.Run(() =>
            {
                return UpdateLocationYieldStopMachine(machine, type, start, end, workOrderId);
            });
        }
        public bool UpdateYieldDataType(List<int> ids, int type, int mid, int time)
        {
            string where = " WHERE 1=1";
            // Null or empty ids return false before any connection is opened.
            if (ids == null || !ids.Any())
            {
                return false;
            }
            else
            {
                where += " AND id in (" + string.Join(",", ids) + ")";
            }

            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // The caller's mid is written to editor and time to edit_time, stored as given
                    // without conversion.
                    string sqlString = $"UPDATE {LocationYieldTb} SET type= {type} , editor = {mid} , edit_time = {time}" + where + ";";
                    var result = conn.Execute(sqlString);
                    if (result > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取Oee损失
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="machines"></param>
        /// <returns></returns>
        public async Task<double> GetOeeLoss(DateTime dtStart, DateTime dtEnd, IEnumerable<int> machines, IEnumerable<int> types, IEnumerable<string> workorders = null)
        {
            double history_yeild_loss = 0;
            long startTime = UnixTimeHelper.ConvertDataTimeLong(dtStart);
            long endTime = UnixTimeHelper.ConvertDataTimeLong(dtEnd);


            string where = " WHERE 1=1";
            where += string.Format(" AND unix_timestamp(dataTime) >= '{0}' AND unix_timestamp(dataTime)<= '{1}' ", startTime, endTime);

            // With no machines the loss is 0 and no query runs, so an empty list never means all
            // machines here.
            if (machines == null || !machines.Any())
            {
                return history_yeild_loss;
            }
            else
            {
                where += " AND machineID in (" + string.Join(",", machines) + ")";
            }

            // Type 0 is dropped, and if nothing remains no type filter is applied. For example,
            // types 0, 3 and 5 give type in (3,5).
            if (types != null)
            {
                types = types.Where(f => f != 0).ToList();
                if (types.Any())
                {
                    where += " AND type in (" + string.Join(",", types) + ")";
                }
            }

            // Null or empty work orders are dropped. The rest are passed as one list, and Dapper
            // expands "in @workorders" into one parameter per item.
            if (workorders != null)
            {
                workorders = workorders.Where(f => !string.IsNullOrEmpty(f)).ToList();
                if (workorders.Any())
                {
                    where += " AND workOrderId in @workorders";
                }
            }

            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    string sqlString = $"SELECT SUM(subtraction) FROM evnerix_location_yield " + where;
                    // workorders is always sent, and it goes unused when the clause was not added.
                    return await conn.ExecuteScalarAsync<double>(sqlString, new { workorders });
                }

            }
            catch (Exception ex)
            {

                Logger.WriteLineError(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Oee各个类型分布
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="machines"></param>
        /// <returns></returns>
        public List<LocationYieldsType> GetOeeTypes(DateTime dtStart, DateTime dtEnd, IEnumerable<int> machines, IEnumerable<int> types)
        {
            long startTime = UnixTimeHelper.ConvertDataTimeLong(dtStart);
            long endTime = UnixTimeHelper.ConvertDataTimeLong(dtEnd);
            // types must not be null here, since Where is called on it directly; as in GetOeeLoss,
            // type 0 is removed.
            types = types.Where(f => f != 0).ToList();

            List<LocationYieldsType> list = new List<LocationYieldsType>();

            string where = " WHERE 1=1";
            where += string.Format(" AND unix_timestamp(dataTime) >= '{0}' AND unix_timestamp(dataTime)<= '{1}' ", startTime, endTime);

            if (machines == null || !machines.Any())
            {
                return list;
            }
            else
            {
                where += " AND machineID in (" + string.Join(",", machines) + ")";
            }

            if (types.Any())
            {
                where += " AND type in (" + string.Join(",", types) + ")";
            }

            try
            {
                using (IDbConnection conn = GetDbConnection())
                {
                    // Returns each distinct type present for those machines and times, mapped into
                    // LocationYieldsType; no totals are computed.
                    string sqlString = $"SELECT DISTINCT type FROM evnerix_location_yield " + where;
                    return conn.Query<LocationYieldsType>(sqlString).ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(ex.Message);
                return new List<LocationYieldsType>();
            }
        }

        /// <summary>
        /// Every query disposes its own connection, so nothing is held between calls.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
