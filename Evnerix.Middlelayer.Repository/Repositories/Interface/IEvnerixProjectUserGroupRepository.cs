/*
 * Extends the generic repository for evnerix_project_usergroup with group-key setup and a section
 * tree of groups. It also maintains the user-to-group link rows of evnerix_project_user_group,
 * which can be read by member or by group, added in bulk and deleted.
 */
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectUserGroupRepository : IApiConfigRepositoryBase<evnerix_project_usergroup>
    {
        /// <summary>
        /// Returns an AddUserGroupKeysEnum status rather than a count, so callers branch on the
        /// enum value.
        /// </summary>
        AddUserGroupKeysEnum AddUserGroupKeys(int usergroupid, int projectid, IList<UserGroupKeys> userGroupKeys);
        IEnumerable<UserGroupTree> GetProjectUserTreeBySectionId(int sectionid, int projectid);
        IEnumerable<evnerix_project_user_group> GetUser_GroupsByMid(int mid);
        IEnumerable<evnerix_project_user_group> GetUser_GroupsByGroupId(int groupid);
        /// <summary>
        /// Takes many member ids for one group in a single call, while each delete below works on a
        /// single mid or a whole group.
        /// </summary>
        int AddUser_Group(IEnumerable<int> mids, int groupid);
        int DeleteUser_Group(int mid, int groupid);
        /// <summary>
        /// Takes only the group id, with no member id, unlike DeleteUser_Group.
        /// </summary>
        int DeleteUser_GroupByGroupId(int groupId);
        IEnumerable<UserGroupSectionInfo> GetGroupSectionInfos(int projectId);
    }
}
