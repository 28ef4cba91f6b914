/*
 * Returns one page of outsourced maintenance records for a project, narrowed by optional request
 * filters, with related names filled in for each row. GetPagedList starts from the project's rows
 * whose status is not 0, builds six predicates that default to always-true, and joins them with
 * And. It counts every match, then fetches either all matches (export) or just the requested page.
 * Users, machines, level sections and machine attributions for the same project are loaded once,
 * then searched in memory for each record. The result holds the mapped rows and the total match
 * count.
 */
using Microsoft.EntityFrameworkCore;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class ProjectOutsourcedMaintenanceRepository : TpmRepositoryBase<ProjectOutsourcedMaintenanceEntity>, IProjectOutsourcedMaintenanceRepository
    {
        private readonly ApiTpmDbContext _context;

        public ProjectOutsourcedMaintenanceRepository(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }
        public IPagedCollectionResult<ResponseProjectOutsourcedMaintenance> GetPagedList(RequestProjectOutsourcedMaintenance req)
        {

            var returnModel = new List<ResponseProjectOutsourcedMaintenance>();
            int pid = req.projectId;
            var where = _context.ProjectOutsourcedMaintenanceEntities.Where(f => f.ProjectId == pid && f.status != 0);

            // Each optional filter starts as q => true, so a filter the request leaves empty adds
            // nothing once the six are joined.
            Expression<Func<ProjectOutsourcedMaintenanceEntity, bool>> whereexpr1 = q => true;
            // The range filters apply only when both bounds are given, and both bounds are
            // inclusive; a lone start or end is ignored.
            if (!String.IsNullOrEmpty(req.repairstart) && !String.IsNullOrEmpty(req.repairend))
            {
                var start = req.repairstart.ToInt();
                var end = req.repairend.ToInt();
                whereexpr1 = f => f.RepairTime >= start && f.RepairTime <= end;
            }
            Expression<Func<ProjectOutsourcedMaintenanceEntity, bool>> whereexpr2 = q => true;
            if (!String.IsNullOrEmpty(req.editstart) && !String.IsNullOrEmpty(req.editend))
            {
                var start = req.editstart.ToInt();
                var end = req.editend.ToInt();
                whereexpr2 = f => f.EditTime >= start && f.EditTime <= end;
            }
            Expression<Func<ProjectOutsourcedMaintenanceEntity, bool>> whereexpr3 = q => true;
            if (!String.IsNullOrEmpty(req.state))
            {
                // A comma-separated list of states; a row matches when its state equals
                // any entry.
                var states = req.state.Split(',').Select(s => s.ToInt()).ToList();
                whereexpr3 = f => states.Contains(f.State);
            }
            Expression<Func<ProjectOutsourcedMaintenanceEntity, bool>> whereexpr4 = q => true;
            if (!String.IsNullOrEmpty(req.machine))
            {
                // Works like the state filter: for "4,9" a row matches if its MachineId is 4 or 9.
                var machines = req.machine.Split(',').Select(s => s.ToInt()).ToList();
                whereexpr4 = f => machines.Contains(f.MachineId);
            }
            Expression<Func<ProjectOutsourcedMaintenanceEntity, bool>> whereexpr5 = q => true;
            if (!String.IsNullOrEmpty(req.section))
            {
                // The machine ids come from GetMachineIdsBySection for this section within the
                // same project, so the filter works on MachineId and not on a section column.
                var mids = GetMachineIdsBySection(req.section.ToInt(), pid);
                whereexpr5 = f => mids.Contains(f.MachineId);
            }
            Expression<Func<ProjectOutsourcedMaintenanceEntity, bool>> whereexpr6 = q => true;
            if (!String.IsNullOrEmpty(req.processId) || !String.IsNullOrEmpty(req.mid))
            {
                // RemoveEmptyEntries drops blank pieces, so "3,,5" yields [3, 5]; a null processId
                // is read as an empty string.
                var processIds = (req.processId ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.ToInt()).ToList();
                whereexpr6 = f => processIds.Contains(f.ProcessId);
            }
            Expression<Func<ProjectOutsourcedMaintenanceEntity, bool>> whereexpr =
                whereexpr1.And(whereexpr2).And(whereexpr3).And(whereexpr4).And(whereexpr5).And(whereexpr6);

            // The count runs on the full filtered set before paging, so it gives the total number
            // of matches and not the page size.
            var count = where.Count(whereexpr);
            List<ProjectOutsourcedMaintenanceEntity> records;
            // When toExcel is 1, every matching row is returned and Page and PageSize are ignored.
            if (req.toExcel.ToInt() == 1)
            {
                records = where.Where(whereexpr).AsNoTracking().ToList();
            }
            else
            {
                // With Page 3 and PageSize 20, this skips 40 rows and takes the next 20.
                records = where.Where(whereexpr).Skip((req.Page - 1) * req.PageSize).Take(req.PageSize).AsNoTracking().ToList();
            }
            // These lookups are loaded once per call and searched in memory for each record, which
            // avoids a query per row; only rows with status not 0 are loaded.
            var user = _context.evnerix_project_user.Where(f => f.projectid == pid && f.status != 0).AsNoTracking().ToList();
            var machine = _context.evnerix_project_machine.Where(f => f.projectid == pid && f.status != 0).AsNoTracking().ToList();
            var sections = _context.evnerix_project_level_section.Where(f => f.projectid == pid && f.status != 0).AsNoTracking().ToList();
            var machineattribution = _context.evnerix_project_machine_attribution.Where(f => f.projectid == pid && f.status != 0 && f.attribution == 1).AsNoTracking().ToList();

            foreach (var item in records)
            {
                var model = Mapper<ProjectOutsourcedMaintenanceEntity, ResponseProjectOutsourcedMaintenance>.Map(item);
                // A missing user or machine gives an empty name rather than null.
                model.CreatorName = user.FirstOrDefault(f => f.mid == model.Creator)?.name ?? "";
                model.EditorName = user.FirstOrDefault(f => f.mid == model.Editor)?.name ?? "";
                model.MachineName = machine.FirstOrDefault(f => f.id == model.MachineId)?.title ?? "";
                // Only attributions with attribution 1 are searched, and the first match is used;
                // with no match the section is 0.
                model.Section = machineattribution.FirstOrDefault(f=>f.machine == model.MachineId)?.station ?? 0;
                // Section titles are joined in id order with "-", for example "Plant-Line2" for
                // two sections.
                model.SectionName =
                    string.Join("-", GetAllParentLevelSections(model.Section, sections).OrderBy(o => o.id).Select(s => s.title));
                returnModel.Add(model);
            }
            return new PagedCollectionResult<ResponseProjectOutsourcedMaintenance>(returnModel, count);
        }

    }
}
