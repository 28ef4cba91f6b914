/*
 * Repository for production configuration entities that adds nothing of its own; all data access
 * comes from ApiConfigRepositoryBase using the given context.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class ProductionConfigRepository : ApiConfigRepositoryBase<evnerix_project_production_configuration>, IProductionConfigRepository
    {
        public ProductionConfigRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
