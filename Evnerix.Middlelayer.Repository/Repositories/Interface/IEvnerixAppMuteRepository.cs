/*
 * Adds an insert and an update that return an int beside the inherited void Insert and Update for
 * evnerix_app_mute.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixAppMuteRepository : IApiConfigRepositoryBase<evnerix_app_mute>
    {
        int InsertMute(evnerix_app_mute mute);
        int UpdateMute(evnerix_app_mute mute);
    }
}
