/*
 * Repository for evnerix_industry_second rows, with every query and save inherited from
 * ApiConfigRepositoryBase and no added members.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixIndustrySecondRepository:ApiConfigRepositoryBase<evnerix_industry_second>, IEvnerixIndustrySecondRepository
    {
        public EvnerixIndustrySecondRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
