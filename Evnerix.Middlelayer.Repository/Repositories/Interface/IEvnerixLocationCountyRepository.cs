/*
 * Binds the inherited config repository methods to evnerix_location_county, adding nothing of its
 * own.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixLocationCountyRepository : IApiConfigRepositoryBase<evnerix_location_county>
    {
    }
}
