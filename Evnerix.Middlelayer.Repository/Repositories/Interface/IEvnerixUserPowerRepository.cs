/*
 * Extends the generic repository for evnerix_user_power with reads of powers as UserPower: by
 * role, by project type, paged with name and type filters, and in full. It also returns a list of
 * ResponseUserPower chosen by an int type.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixUserPowerRepository : IApiConfigRepositoryBase<evnerix_user_power>
    {
        IEnumerable<UserPower> GetUserRolePowers(int roleid);
        IEnumerable<UserPower> GetProjectTypePowers(int projectTypeId);
        /// <summary>
        /// Takes type as an int and returns a concrete List, whereas GetPowers filters on type as a
        /// string.
        /// </summary>
        List<ResponseUserPower> GetUserPower(int type);
        IPagedCollectionResult<UserPower> GetPowers(string name, string type, int page, int pagesize);
        IEnumerable<UserPower> GetAllPowers();
    }
}
