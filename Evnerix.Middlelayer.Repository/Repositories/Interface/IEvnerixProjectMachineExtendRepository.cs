/*
 * Binds the inherited config repository methods to evnerix_project_machine_extend, adding nothing
 * of its own.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectMachineExtendRepository : IApiConfigRepositoryBase<evnerix_project_machine_extend>
    {
    }
}
