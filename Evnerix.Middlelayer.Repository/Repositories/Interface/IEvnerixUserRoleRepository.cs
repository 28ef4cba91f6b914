/*
 * Extends the generic repository for evnerix_user_roles with one call that takes a title and an
 * int type and returns an int.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixUserRoleRepository : IApiConfigRepositoryBase<evnerix_user_roles>
    {
        int AddUserRole(string title, int type);
    }
}
