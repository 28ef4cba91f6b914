/*
 * Extends the generic repository for evnerix_user with a paged admin list, user import and a
 * shift-time check for a section and department. It also adds three reads of evnerix_user_power
 * rows for a user in a project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Evnerix.Middlelayer.Repository.Models.Result;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Models.Reports;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Paged;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixUserRepository : IApiConfigRepositoryBase<evnerix_user>
    {
        IPagedCollectionResult<AdminUser> GetAdmins(int userType, int page, int pagesize);
        CommonImportResult ImportUsers(IEnumerable<UserList> users, int projectid);
        /// <summary>
        /// Returns only a bool, so callers learn whether the TimeCompare list passed the check but
        /// not which entry decided it.
        /// </summary>
        bool CheckShiftTimes(List<TimeCompare> times,int sectionid,int departid);
        IEnumerable<evnerix_user_power> GetUserPowers(int userId, int projectId);
        /// <summary>
        /// Has the same user and project arguments as GetUserPowers, plus a string parent.
        /// </summary>
        IEnumerable<evnerix_user_power> GetModulePowers(int userId, int projectId, string parent);
        IEnumerable<evnerix_user_power> GetAppPowers(int userId, int projectId);
    }
}
