/*
 * Reads a project's plan time entries within an instruction-time range and pairs each with its
 * plan, returning flat GetListPlanStatus rows in ascending instruction_time order. Only rows with
 * status 1 are kept, on both the time and plan sides, and both must belong to the same project.
 */
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class PlanTimeRepository : TpmRepositoryBase<evnerix_project_plan_time>, IPlanTimeRepository
    {

        private readonly ApiTpmDbContext _context;

        public PlanTimeRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// start and end are inclusive bounds, in the same integer units as instruction_time; start
        /// greater than end yields an empty list.
        /// </summary>
        public IEnumerable<GetListPlanStatus> GetPlanInfoByTime(int start, int end, int projectid)
        {
            var rowState = 1;
            // ToList runs this query now, so the join below is LINQ to Objects; it enumerates
            // evnerix_project_plan and keeps the time-ordered sequence of data.
            var data = _context.evnerix_project_plan_time.Where(t => t.projectid == projectid && t.status == rowState && t.instruction_time >= start && t.instruction_time <= end).OrderBy(q => q.instruction_time).ToList();

            var q = from t in data
                    join plan in _context.evnerix_project_plan on t.planid equals plan.id
                    where plan.status == rowState && plan.projectid == projectid
                    select new { t, plan };

            // time_status is filled from information as well, so both fields carry the same value.
            var d= q.ToList().Select(a => new GetListPlanStatus
            {
                id=a.t.id,
                planid=a.plan.id,
                utime= UnixTimeHelper.ConvertIntDate(a.t.instruction_time),
                information=a.t.information,
                instruction_time=a.t.instruction_time,
                machineid=a.plan.machineid,
                mid=a.t.instruction_mid,
                time_status=a.t.information,
                itemid=a.plan.itemid
            });

            return d.ToList();
        }

    }

}
