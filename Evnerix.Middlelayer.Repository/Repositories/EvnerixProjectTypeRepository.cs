/*
 * Project type repository that adds no members of its own; it only hands the ApiConfigDbContext to
 * the shared base and exposes the type interface.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 项目类型仓储
    /// </summary>
    class EvnerixProjectTypeRepository : ApiConfigRepositoryBase<evnerix_project_type>, IEvnerixProjectTypeRepository
    {
        public EvnerixProjectTypeRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
