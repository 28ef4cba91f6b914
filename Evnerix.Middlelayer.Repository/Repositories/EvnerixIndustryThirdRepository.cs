/*
 * Repository for evnerix_industry_third rows, with every query and save inherited from
 * ApiConfigRepositoryBase and no added members.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixIndustryThirdRepository:ApiConfigRepositoryBase<evnerix_industry_third>, IEvnerixIndustryThirdRepository
    {
        public EvnerixIndustryThirdRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
