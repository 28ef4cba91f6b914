/*
 * Binds the generic repository base to evnerix_user_role_power and declares nothing further, so
 * role-to-power rows are reached through the base members of this interface.
 */
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixUserRolePowerRepository : IApiConfigRepositoryBase<evnerix_user_role_power>
    {
    }
}
