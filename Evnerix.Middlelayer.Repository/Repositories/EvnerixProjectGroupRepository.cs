/*
 * Repository for evnerix_project_group rows behind IEvnerixProjectGroupRepository; it adds no
 * members and relies on ApiConfigRepositoryBase and the given context.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <inheritdoc />
    class EvnerixProjectGroupRepository : ApiConfigRepositoryBase<evnerix_project_group>, IEvnerixProjectGroupRepository
    {
        public EvnerixProjectGroupRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
