/*
 * Repository for evnerix_dashboard_factory rows behind IEvnerixProjectFactoryRepository; every
 * operation is inherited from ApiConfigRepositoryBase over the given context.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <inheritdoc />
    class EvnerixProjectFactoryRepository : ApiConfigRepositoryBase<evnerix_dashboard_factory>, IEvnerixProjectFactoryRepository
    {
        public EvnerixProjectFactoryRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
