/*
 * Provides machine-group lookups on the template repository. GetMachineGroup maps the requested
 * active machine groups of one project to id and name pairs, reading the dashboard machine group
 * table through the shared context.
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
    internal class MonthReportConfigTemplateRepository : ApiConfigRepositoryBase<evnerix_project_monthreport_config_template>, IMonthReportConfigTemplateRepository
    {
        private readonly ApiConfigDbContext _context;

        public MonthReportConfigTemplateRepository(ApiConfigDbContext context) : base(context)
        {
            this._context = context;
        }
        public IEnumerable<ResponseMachineGroup> GetDashboardMachineGroup(int projectId)
        {
            var parents = _context.evnerix_project_dashboard_machine_group.Where(f => f.projectid == projectId && f.status == 1).ToList();
            return new List<ResponseMachineGroup>();
        }
        public List<ResponseIdName> GetMachineGroup(int projectId, List<int> ids)
        {
            // Only groups that belong to the project, have status 1 and whose id appears in ids
            // are returned. Unknown ids are dropped and duplicate ids still yield one row, so the
            // result can be shorter than ids.
            var list = _context.evnerix_project_dashboard_machine_group.Where(f => f.projectid == projectId && ids.Contains(f.id) && f.status == 1).ToList();
            var data = new List<ResponseIdName>();
            foreach (var item in list)
            {
                // The group column supplies the display name.
                data.Add(new ResponseIdName
                {
                    id = item.id,
                    name = item.group
                });
            }
            return data;
        }
    }
}
