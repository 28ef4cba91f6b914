/*
 * Binds the inherited config repository methods to evnerix_project_process, adding nothing of its
 * own.
 */
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectProcessRepository : IApiConfigRepositoryBase<Entities.evnerix_project_process>
    {
    }
}
