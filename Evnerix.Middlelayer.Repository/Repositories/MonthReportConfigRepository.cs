/*
 * Builds a paged list of the active monthly report configurations of one project. All matching
 * configurations are loaded into memory first. For each one, the comma-separated user ids are
 * resolved against the project's active users into a readable string, and a flag is set if any
 * template row points to that configuration. Paging is applied in memory only after the whole list
 * is built, so the total count is the number of active configurations for the project.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Response;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class MonthReportConfigRepository : ApiConfigRepositoryBase<evnerix_project_monthreport_config>, IMonthReportConfigRepository
    {
        /// <summary>
        /// Kept alongside the base class so the method can query other tables, such as users and
        /// templates, through the same context.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public MonthReportConfigRepository(ApiConfigDbContext context) : base(context)
        {
            this._context = context;
        }
        public IPagedCollectionResult<ResponseGetConfigPagedList> GetConfigPagedList(int page, int pagesize, int projectId)
        {
            List<ResponseGetConfigPagedList> list = new List<ResponseGetConfigPagedList>();
            // Only rows for this project with status 1 are listed.
            var config = _context.evnerix_project_monthreport_config.Where(q => q.project_id == projectId && q.status == 1);

            foreach (var item in config.ToList())
            {
                var userNames = "";
                if (!string.IsNullOrWhiteSpace(item.user_mids))
                {
                    // Empty entries are dropped, so "3,,5," yields the two ids "3" and "5".
                    List<string> userIds = item.user_mids.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();

                    // Ids are matched against the string form of mid. Users from other projects or
                    // with status other than 1 are skipped, and the order comes from the query,
                    // not from user_mids.
                    var user_list = _context.evnerix_project_user.Where(q => userIds.Contains(q.mid.ToString()) && q.projectid == projectId && q.status == 1).ToList();
                    foreach (var user in user_list)
                    {
                        // Each user appends "name(email)," and the trailing comma is trimmed
                        // below, so two users give "Ann(e1),Bo(e2)".
                        userNames = userNames + user.name + "(" + user.work_email + "),";
                    }
                }

                // setting becomes 1 when at least one template row has this configuration as its
                // parent.
                var templates = _context.evnerix_project_monthreport_config_template.Where(f => f.parent_id == item.id);
                list.Add(new ResponseGetConfigPagedList()
                {
                    id = item.id,
                    name = item.name,
                    cycle = (int)item.cycle,
                    first_date = item.first_date.ToString("yyyy-MM-dd"),
                    remark = item.remark,
                    user_info = userNames.TrimEnd(','),
                    setting = templates.Any() ? 1 : 0
                });
            }
            var totalCount = list.Count();
            // Page 2 with pagesize 10 skips the first 10 built entries and takes the next 10.
            var PageList = list.Skip((page - 1) * pagesize).Take(pagesize).ToList();

            return new PagedCollectionResult<ResponseGetConfigPagedList>(PageList, totalCount);
        }
    }
}
