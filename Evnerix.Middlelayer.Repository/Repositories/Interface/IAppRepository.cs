/*
 * Exposes only the inherited config repository methods, typed to evnerix_app_mute.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IAppRepository : IApiConfigRepositoryBase<evnerix_app_mute>
    {
    }
}
