/*
 * Repository for evnerix_location_county rows, with every query and save inherited from
 * ApiConfigRepositoryBase and no added members.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixLocationCountyRepository:ApiConfigRepositoryBase<evnerix_location_county>, IEvnerixLocationCountyRepository
    {
        public EvnerixLocationCountyRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
