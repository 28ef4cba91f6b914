/*
 * Binds the inherited config repository methods to evnerix_project_config_frequency, adding
 * nothing of its own.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectConfigFrequencyRepository : IApiConfigRepositoryBase<evnerix_project_config_frequency>
    {
    }
}
