/*
 * Binds the inherited config repository methods to evnerix_dashboard_factory, adding nothing of
 * its own.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectFactoryRepository : IApiConfigRepositoryBase<evnerix_dashboard_factory>
    {
    }
}
