/*
 * Passes the database context for andon info detail rows to the generic base repository and keeps
 * its own reference to the same context.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class EvnerixAndonInfoDetailRepository : TpmRepositoryBase<evnerix_andon_info_detail>, IEvnerixAndonInfoDetailRepository
    {
        private readonly ApiTpmDbContext _context;
        public EvnerixAndonInfoDetailRepository(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }
    }
}
