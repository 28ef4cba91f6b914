using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// Repository for evnerix_andon_plan rows; data access comes from TpmRepositoryBase, exposed
    /// through IEvnerixAndonPlan.
    /// </summary>
    class EvnerixAndonPlan: TpmRepositoryBase<evnerix_andon_plan>, IEvnerixAndonPlan
    {
        private readonly ApiTpmDbContext _context;

        public EvnerixAndonPlan(ApiTpmDbContext context)
            : base(context)
        {
            // Kept for plan-specific queries beyond the base repository's operations.
            _context = context;
        }
    }
}
