/*
 * Binds the generic repository base to evnerix_system_config and adds no members, so every member
 * of this interface comes from IApiConfigRepositoryBase.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixSystemConfigRepository : IApiConfigRepositoryBase<evnerix_system_config>
    {
    }
}
