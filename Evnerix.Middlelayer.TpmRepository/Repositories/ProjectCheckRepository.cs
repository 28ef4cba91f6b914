/*
 * Returns one page of a project's machine check records, optionally narrowed by current machine
 * status, machine type and section. The filter, the projection to ResponseMachineCheck, the count
 * and the page query are composed as IQueryable over the database context, so the count and the
 * page each run as separate queries. The page is ordered newest first by create_time, and the
 * result pairs those rows with the full match count.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class ProjectCheckRepository : TpmRepositoryBase<evnerix_project_check>, IProjectCheckRepository
    {
        private readonly ApiTpmDbContext _context;

        public ProjectCheckRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }


        /// <summary>
        /// page is 1-based: page 2 with pagesize 10 skips 10 rows and takes the next 10.
        /// </summary>
        public IPagedCollectionResult<ResponseMachineCheck> GetPagedMachineChecks(
            int machinestatus, int machinetypeid, int sectionid, int projectId, int page = 1, int pagesize = 10)
        {          

            // Rows with status 0 are left out of both the count and the page. A machine status,
            // machine type or section of 0 does not filter.
            var checks = _context.evnerix_project_check.Where(q => q.projectid == projectId && q.status != 0
                && (machinestatus == 0 || q.this_machine_status == machinestatus) && (sectionid == 0 || q.sectionid == sectionid)
                && (machinetypeid == 0 || _context.evnerix_project_machine.Any(m => m.id == q.machineid && m.typeid == machinetypeid)));

            // The projection is part of the query, so only these columns are selected from the
            // database.
            var rows = checks.Select(q => new ResponseMachineCheck { check_code = q.check_code, projectid = q.projectid, sectionid = q.sectionid, machineid = q.machineid, duty_mid = q.duty_mid, create_time = q.create_time, end_time = q.end_time, check_time = q.check_time, last_machine_status = q.last_machine_status, this_machine_status = q.this_machine_status, create_mid = q.create_mid, description = q.description, pic = q.pic, remark = q.remark, update_mid = q.update_mid });

            // This predicate accepts every row, so applying it leaves the count and page
            // unchanged.
            Expression<Func<ResponseMachineCheck, bool>> expression1 = q => true;
            // total counts all rows that pass the filter, regardless of page or pagesize.
            var total = rows.Count(expression1);

            // Ordering is applied before Skip and Take, so each page is a fixed slice of the
            // newest-first sequence; with 25 matches and pagesize 10, page 3 skips 20 and returns
            // 5 rows.
            IEnumerable<ResponseMachineCheck> pageRows = rows.Where(expression1).OrderByDescending(q => q.create_time).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();

            return new PagedCollectionResult<ResponseMachineCheck>(pageRows, total);

        }

    }

}
