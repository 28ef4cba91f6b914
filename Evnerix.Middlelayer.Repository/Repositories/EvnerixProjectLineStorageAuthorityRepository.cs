/*
 * Repository for evnerix_project_line_storage_authority rows that adds no members of its own. All
 * of its behaviour comes from the base repository, which gets the injected context.
 */
namespace Evnerix.Middlelayer.Repository.Repositories
{
    using Evnerix.Middlelayer.Repository.Data;
    using Evnerix.Middlelayer.Repository.Entities;
    using Evnerix.Middlelayer.Repository.Repositories.Interface;

    internal class EvnerixProjectLineStorageAuthorityRepository :
        ApiConfigRepositoryBase<evnerix_project_line_storage_authority>, IEvnerixProjectLineStorageAuthorityRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectLineStorageAuthorityRepository(ApiConfigDbContext context)
            : base(context)
        {
            _context = context;
        }
    }
}
