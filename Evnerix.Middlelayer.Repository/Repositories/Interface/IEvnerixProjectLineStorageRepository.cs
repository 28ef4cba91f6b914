/*
 * Binds the inherited config repository methods to evnerix_project_line_storage, adding nothing of
 * its own.
 */
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectLineStorageRepository : IApiConfigRepositoryBase<evnerix_project_line_storage>
    {
    }
}
