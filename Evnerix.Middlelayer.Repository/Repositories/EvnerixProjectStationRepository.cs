/*
 * Station repository that adds no members of its own; it only passes the ApiConfigDbContext to the
 * shared base and exposes the station interface.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 岗位
    /// </summary>
    class EvnerixProjectStationRepository : ApiConfigRepositoryBase<evnerix_project_station>, IEvnerixProjectStationRepository
    {
        public EvnerixProjectStationRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
