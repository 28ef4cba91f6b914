/*
 * Reads rows of CNC_ExceptionParamsSate, each an out-of-range parameter episode with its spindle,
 * values, limits, start, end and duration in TotalSecond. Every reader keeps only rows with
 * TotalSecond above zero. One reader returns the still-open episodes (Closed = 0) for given
 * machines. The paged and unpaged readers share filters for time window, machines and type; the
 * paged one adds a duration comparison and a total count.
 */
using Dapper;
using Evnerix.Middlelayer.Common.Extension;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Dapper.SearchCondition;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evnerix.Middlelayer.Dapper
{
    //CNC倍率,报警,暂停,自动,待机,下降,吸尘量,环境温度,倍率,机床时间
    public class ExceptionParamsSateRepository : DapperRepositoryBase
    {
        public ExceptionParamsSateRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        public IEnumerable<CncExceptionParamsSate> GetCncExceptionParamsSates(IEnumerable<int> machinIds)
        {
            // An empty list returns an empty result without a query, since "MachineId in ()" would
            // not parse.
            if (!machinIds.Any())
            {
                return new List<CncExceptionParamsSate>();
            }

            string siteGroup = string.Join(",", machinIds);
            string strsql = $" AND TotalSecond >0 AND MachineId in ({siteGroup})";

            using (IDbConnection conn = GetDbConnection())
            {
                // Only episodes with Closed = 0 are returned, ordered by machine.
                var sql = $@"SELECT MachineId,Spindle,StartTime,Type,`Values`,Uplimit,Downlimit,TotalSecond,EndTime FROM CNC_ExceptionParamsSate 
                                    WHERE Closed = 0 {strsql} ORDER BY MachineID";
                return conn.Query<CncExceptionParamsSate>(sql);
            }
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public KeyValuePair<Pagination, IList<CncExceptionParamsSate>> GetPagedCncExceptionParamsSates(Pagination pagin, ExceptionParamCondition condition)
        {
            string strsql = $"WHERE 1=1 AND TotalSecond > 0 ";
            var param = new DynamicParameters();

            // A BigSmallSpan of 0 or more turns on a duration filter in seconds. BigSmall 1 keeps
            // episodes longer than the span and 2 keeps shorter ones; any other value adds
            // nothing. With span 60, a start of 10:00:00 and an end of 10:01:30 give start+60 =
            // 10:01:00, which is before the end, so the row is kept under 1.
            if (condition.BigSmallSpan >= 0)
            {
                int span = condition.BigSmallSpan;
                if (condition.BigSmall == 1)
                {
                    strsql += string.Format(" AND unix_timestamp(StartTime)+{0} < unix_timestamp(EndTime)", span);
                }
                if (condition.BigSmall == 2)
                {
                    strsql += string.Format(" AND unix_timestamp(StartTime)+{0} > unix_timestamp(EndTime)", span);
                }
            }
            // Both StartTime and EndTime must be set; each episode must then lie wholly inside the
            // window.
            if (condition.StartTime != null && condition.EndTime != null)
            {
                strsql += " AND StartTime >= @StartTime AND EndTime <= @EndTime";
                param.Add("StartTime", condition.StartTime);
                param.Add("EndTime", condition.EndTime);
            }

            // An empty machine list adds no filter and so covers every machine.
            if (condition.MachinIds.Any())
            {
                var siteGroup = string.Join(",", condition.MachinIds);
                strsql += $" AND MachineId in ({siteGroup})";
            }

            // An ErrType of 0 or less leaves every type in.
            if (condition.ErrType > 0)
            {
                strsql += string.Format(" AND Type = {0}", condition.ErrType);
            }

            // CurrentPageIndex counts from 1: page 2 of size 50 starts at offset 50.
            int index = (pagin.CurrentPageIndex - 1) * pagin.PageSize;
            using (IDbConnection conn = GetDbConnection())
            {
                var selectDataSql = $@"SELECT id, MachineId,Spindle,StartTime,Type,`Values`,Uplimit,Downlimit,TotalSecond,EndTime FROM {DapperRepositoryBase.CncExceptionParamsSate}
                                        {strsql} ORDER BY StartTime DESC LIMIT {index},{pagin.PageSize}";
                // The count shares the same WHERE text and parameters but has no LIMIT, so it
                // gives the filtered total.
                var countSql = @"SELECT COUNT(*) AS CountNum FROM CNC_ExceptionParamsSate " + strsql;


                var dataList = conn.Query<CncExceptionParamsSate>(selectDataSql, param).ToList();
                // The total is written onto the caller's Pagination, which is returned along with
                // the page.
                pagin.TotalItemCount = conn.Query<int>(countSql, param).SingleOrDefault();

                return new KeyValuePair<Pagination, IList<CncExceptionParamsSate>>(pagin, dataList);
            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        public IList<CncExceptionParamsSate> GetNoPagedCncExceptionParamsSates(ExceptionParamCondition condition)
        {
            // Applies the paged reader's time, machine and type filters but no duration filter,
            // and returns every match newest first.
            string strsql = $"WHERE 1=1 AND TotalSecond > 0";
            var param = new DynamicParameters();

            if (condition.StartTime != null && condition.EndTime != null)
            {
                strsql += " AND StartTime >= @StartTime AND EndTime <= @EndTime";
                param.Add("StartTime", condition.StartTime);
                param.Add("EndTime", condition.EndTime);
            }

            if (condition.MachinIds.Any())
            {
                var siteGroup = string.Join(",", condition.MachinIds);
                strsql += $" AND MachineId in ({siteGroup})";
            }

            if (condition.ErrType > 0)
            {
                strsql += string.Format(" AND Type = {0}", condition.ErrType);
            }

            using (IDbConnection conn = GetDbConnection())
            {
                var selectDataSql = $@"SELECT id, MachineId,Spindle,StartTime,Type,`Values`,Uplimit,Downlimit,TotalSecond,EndTime FROM CNC_ExceptionParamsSate
                                        {strsql} ORDER BY StartTime DESC";

                return conn.Query<CncExceptionParamsSate>(selectDataSql, param).ToList();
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
