/*
 * Repository for evnerix_project_process rows that adds no queries of its own; its data access
 * comes from ApiConfigRepositoryBase.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    class EvnerixProjectProcessRepository : ApiConfigRepositoryBase<Entities.evnerix_project_process>, IEvnerixProjectProcessRepository
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectProcessRepository(ApiConfigDbContext context) : base(context)
        {
            // Keeps the same context instance that the base constructor receives.
            _context = context;
        }
    }
}
