/*
 * Repository for evnerix_project_line_storage rows that adds no members of its own. All of its
 * behaviour comes from the base repository, which gets the injected context.
 */
namespace Evnerix.Middlelayer.Repository.Repositories
{
    using Evnerix.Middlelayer.Repository.Data;
    using Evnerix.Middlelayer.Repository.Entities;
    using Evnerix.Middlelayer.Repository.Repositories.Interface;

    internal class EvnerixProjectLineStorageRepository :
        ApiConfigRepositoryBase<evnerix_project_line_storage>, IEvnerixProjectLineStorageRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectLineStorageRepository(ApiConfigDbContext context)
            : base(context)
        {
            _context = context;
        }
    }
}
