/*
 * Repository for evnerix_industry_first rows, with every query and save inherited from
 * ApiConfigRepositoryBase and no added members.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixIndustryFirstRepository:ApiConfigRepositoryBase<evnerix_industry_first>, IEvnerixIndustryFirstRepository
    {
        public EvnerixIndustryFirstRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
