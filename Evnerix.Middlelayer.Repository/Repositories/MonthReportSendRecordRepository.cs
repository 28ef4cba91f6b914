/*
 * Lists sent monthly reports for one project, page by page. Each send record is joined to its
 * configuration. Optional name and date filters are built as expressions and combined with an And
 * helper. The filtered query is then counted and paged in the database, newest first.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class MonthReportSendRecordRepository : ApiConfigRepositoryBase<evnerix_project_monthreport_sendrecord>, IMonthReportSendRecordRepository
    {
        private readonly ApiConfigDbContext _context;

        public MonthReportSendRecordRepository(ApiConfigDbContext context) : base(context)
        {
            this._context = context;
        }

        public IPagedCollectionResult<ResponseMonthReportSendRecord> GetPagedCollectionResult(string name, string starttime, string endtime,int projectId, int page, int pagesize)
        {
            var linq = from q in _context.evnerix_project_monthreport_sendrecord
                       join c in _context.evnerix_project_monthreport_config on q.config_id equals c.id
                       where c.status == 1 && c.project_id == projectId && q.file_path != ""
                       select new ResponseMonthReportSendRecord()
                       {
                           id = q.id,
                           name = c.name,
                           cycle = (int)c.cycle,
                           remark = c.remark,
                           send_time = q.send_time.ToString("yyyy-MM-dd HH:mm:ss"),
                           sendTime = q.send_time,
                           user_name = q.accept_usernames
                       };
            // Each optional filter starts as an always-true predicate, so combining it with And
            // changes nothing when its argument is empty.
            Expression<Func<ResponseMonthReportSendRecord, bool>> where = q => true;
            if (!string.IsNullOrEmpty(name))
            {
                where = q => q.name.Contains(name);
            }
            Expression<Func<ResponseMonthReportSendRecord, bool>> where1 = q => true;
            if (!string.IsNullOrEmpty(starttime))
            {
                // The string is converted before the lambda, so the expression captures a date
                // value rather than the text.
                var start = starttime.ToDateTime();
                where1 = q => q.sendTime >= start;
            }
            Expression<Func<ResponseMonthReportSendRecord, bool>> where2 = q => true;
            if (!string.IsNullOrEmpty(endtime))
            {
                var end = endtime.ToDateTime();
                // Both bounds are inclusive.
                where2 = q => q.sendTime <= end;
            }
            Expression<Func<ResponseMonthReportSendRecord, bool>> wheres = where
                    .And(where1)
                    .And(where2);
            // The count uses the same combined filter before paging, so totalCount is the filtered
            // total, not one page's size.
            var totalCount = linq.Count(wheres);
            // Page 3 with pagesize 20 skips 40 records and takes the next 20.
            var pageLis = linq
              .Where(wheres)
              .OrderByDescending(q => q.sendTime)
              .Skip((page - 1) * pagesize)
              .Take(pagesize)
              .AsNoTracking().ToList();
            return new PagedCollectionResult<ResponseMonthReportSendRecord>(pageLis, totalCount);
        }
    }
}
