/*
 * Repository for evnerix_location_province rows, with every query and save inherited from
 * ApiConfigRepositoryBase and no added members.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixLocationProvinceRepository:ApiConfigRepositoryBase<evnerix_location_province>, IEvnerixLocationProvinceRepository
    {
        public EvnerixLocationProvinceRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
