/*
 * Repository for evnerix_project_plan_sign_ex rows built on TpmRepositoryBase; beyond the
 * constructor it adds only a field holding the ApiTpmDbContext passed to the base class.
 */
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class PlanSignRepository : TpmRepositoryBase<evnerix_project_plan_sign_ex>, IPlanSignRepository
    {
        private readonly ApiTpmDbContext _context;

        public PlanSignRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }

    }
}
