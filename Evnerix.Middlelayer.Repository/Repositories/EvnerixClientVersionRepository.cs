/*
 * Repository for client version rows whose queries and saves all come from
 * ApiConfigRepositoryBase; it only keeps its own reference to the context.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixClientVersionRepository:ApiConfigRepositoryBase<evnerix_client_version>, IEvnerixClientVersion
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixClientVersionRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
