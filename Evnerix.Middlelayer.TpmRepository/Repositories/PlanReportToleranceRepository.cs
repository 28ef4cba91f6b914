/*
 * Binds the tolerance entity to the shared TPM repository base and adds no queries of its own,
 * keeping the context in a field for direct use.
 */
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class PlanReportToleranceRepository : TpmRepositoryBase<evnerix_project_plan_report_tolerance>, IPlanReportToleranceRepository
    {
        private readonly ApiTpmDbContext _context;

        public PlanReportToleranceRepository(ApiTpmDbContext context)
          : base(context)
        {
            this._context = context;
        }

    }

}
