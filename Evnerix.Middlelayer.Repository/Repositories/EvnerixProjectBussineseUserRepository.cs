/*
 * Repository for project business-user rows that adds nothing to ApiConfigRepositoryBase beyond
 * keeping its own reference to the shared context.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixProjectBussineseUserRepository : ApiConfigRepositoryBase<evnerix_project_bussinese_user>, IEvnerixProjectBussineseUserRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectBussineseUserRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
