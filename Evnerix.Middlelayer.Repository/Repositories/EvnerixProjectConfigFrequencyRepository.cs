/*
 * Repository for evnerix_project_config_frequency rows. Its queries and saves come from
 * ApiConfigRepositoryBase, and the class only stores the context it receives.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 批次频率基础配置
    /// </summary>
    internal class EvnerixProjectConfigFrequencyRepository : ApiConfigRepositoryBase<evnerix_project_config_frequency>, IEvnerixProjectConfigFrequencyRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectConfigFrequencyRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }
    }
}
