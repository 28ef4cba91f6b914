/*
 * Binds the inherited config repository methods to evnerix_client_version, adding nothing of its
 * own.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixClientVersion : IApiConfigRepositoryBase<evnerix_client_version>
    {
    }
}
