/*
 * Repository for evnerix_location_city rows, with every query and save inherited from
 * ApiConfigRepositoryBase and no added members.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixLocationCityRepository:ApiConfigRepositoryBase<evnerix_location_city>, IEvnerixLocationCityRepository
    {
        public EvnerixLocationCityRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
