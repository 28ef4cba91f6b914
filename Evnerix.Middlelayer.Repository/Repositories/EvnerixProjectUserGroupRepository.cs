/*
 * Repository for user groups that adds queries and writes on several related tables through one
 * ApiConfigDbContext. It defines custom key fields for a group and builds a two-level tree of
 * groups and their users. It also maintains the links between members and groups and joins groups
 * to their sections. Every write method calls SaveChanges itself and returns either the affected
 * row count or a result code.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 用户组仓储
    /// </summary>
    class EvnerixProjectUserGroupRepository : ApiConfigRepositoryBase<evnerix_project_usergroup>, IEvnerixProjectUserGroupRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectUserGroupRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public AddUserGroupKeysEnum AddUserGroupKeys(int usergroupid, int projectid, IList<UserGroupKeys> userGroupKeys)
        {
            // keys is a deferred projection, so the Count below sends the names to the database as
            // a single IN list.
            var keys = userGroupKeys.Select(q => q.fieldname);
            // The check covers the whole project, not just this user group. If any name already
            // exists as an active key anywhere in the project, the whole batch is rejected and
            // nothing is written.
            var exist = _context.evnerix_project_user_info_key.Count(q => q.status == 1 && keys.Contains(q.title) && q.projectid == projectid) > 0;
            if (exist) return AddUserGroupKeysEnum.KeyHasExist;
            var emlist = new List<evnerix_project_user_info_key>();
            foreach (var key in userGroupKeys)
            {
                // Blank names are skipped; if every name is blank, nothing is added and the method
                // returns Failed.
                if (string.IsNullOrWhiteSpace(key.fieldname)) continue;
                var em = new evnerix_project_user_info_key
                {
                    status = 1,
                    title = key.fieldname,
                    description = key.fielddescription,
                    projectid = projectid,
                    unit = key.fieldunit,
                    usergroupid = usergroupid
                };
                emlist.Add(em);
            }
            if (emlist.Count > 0)
            {
                _context.evnerix_project_user_info_key.AddRange(emlist);
                // Successful is returned only when SaveChanges reports written rows. Names
                // repeated within userGroupKeys are not compared with each other here.
                if (_context.SaveChanges() > 0) return AddUserGroupKeysEnum.Successful;
            }
            return AddUserGroupKeysEnum.Failed;
        }

        /// <summary>
        /// 项目下用户 工组树
        /// </summary>
        /// <param name="sectionid"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public IEnumerable<UserGroupTree> GetProjectUserTreeBySectionId(int sectionid, int projectid)
        {
            var nodes = new List<UserGroupTree>();
            var sectionCollect = _context.evnerix_project_usergroup
                .Where(q => q.sectionid == sectionid && q.projectid == projectid && q.status == 1);

            // Max over the user id column runs in the database and needs at least one user row.
            var maxID = _context.evnerix_project_user.Max(t => t.id);
            //根节点ID
            var id = maxID > 0 ? maxID + 2 : 2;
            //项目类型根节点pid是班长类型,班长类型节点pid是项目类型根节点ID
            var pid = id - 1;

            // Group node ids start above every user id so that group nodes and user nodes never
            // share an id. For example, maxID 40 gives pid 41 and groups 42, 43 and so on, while
            // users keep ids up to 40. No node with id pid is created in this method.
            foreach (var usergroup in sectionCollect.ToList())
            {
                var usergroupTree = new UserGroupTree
                {
                    name = usergroup.title,
                    title = usergroup.title,
                    open = true,
                    id = id,
                    pid = pid,
                    spread = true
                };
                // The group id is converted to a string because users store usergroupid as text.
                // This issues one query per group.
                var userCollect = _context.evnerix_project_user.Where(q => q.usergroupid == usergroup.id.ToString() && q.projectid == projectid && q.status == 1).ToList();

                var userTrees = new List<UserGroupTree>();
                foreach (var user in userCollect)
                {
                    userTrees.Add(new UserGroupTree
                    {
                        id = user.id,
                        pid = id,
                        mid = user.mid,
                        name = user.name,
                        title = user.name,
                        spread = true,
                        open = true
                    });
                }
                usergroupTree.children = userTrees;
                nodes.Add(usergroupTree);
                // The counter advances once per group, so each group gets the next id above the
                // previous one.
                id++;
            }

            return nodes;
        }

        /// <summary>
        /// 通过userid得到班组ids
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_user_group> GetUser_GroupsByMid(int mid)
        {
            // No status filter is applied, so every link row for the member is returned.
            return _context.evnerix_project_user_group.Where(q => q.mid == mid).ToList();
        }

        /// <summary>
        /// 通过班组唯一编码得到数据
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_user_group> GetUser_GroupsByGroupId(int groupid)
        {
            return _context.evnerix_project_user_group.Where(q => q.groupid == groupid).ToList();
        }

        /// <summary>
        /// 添加人员到班组
        /// </summary>
        /// <param name="mids"></param>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public int AddUser_Group(IEnumerable<int> mids, int groupid)
        {
            var emlist = new List<evnerix_project_user_group>();
            foreach (var mid in mids)
            {
                // Each mid costs one lookup query, and mids already linked to this group are left
                // out of the insert.
                var group = _context.evnerix_project_user_group.FirstOrDefault(q => q.mid == mid && q.groupid == groupid);
                if (group == null)
                {
                    var em = new evnerix_project_user_group
                    {
                        groupid = groupid,
                        mid = mid
                    };
                    emlist.Add(em);
                }
            }

            if (emlist.Any())
            {
                _context.evnerix_project_user_group.AddRange(emlist);
                // Returns the number of rows inserted; 0 means every mid was already linked or
                // mids was empty.
                return _context.SaveChanges();
            }

            return 0;
        }

        /// <summary>
        /// 从班组中删除人员
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public int DeleteUser_Group(int mid, int groupid)
        {
            // Only the first matching link row is removed.
            var group = _context.evnerix_project_user_group.FirstOrDefault(q => q.mid == mid && q.groupid == groupid);
            if (group != null)
            {
                _context.evnerix_project_user_group.Remove(group);
                return _context.SaveChanges();
            }
            return 0;
        }

        /// <summary>
        /// 通过班组Id删除班组人员数据
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public int DeleteUser_GroupByGroupId(int groupId)
        {
            // The query is deferred: Any runs it once to test for rows, and RemoveRange runs it
            // again to load the rows for deletion. The return value is the deleted row count.
            var group = _context.evnerix_project_user_group.Where(q => q.groupid == groupId);
            if (group.Any())
            {
                _context.evnerix_project_user_group.RemoveRange(group);
                return _context.SaveChanges();
            }
            return 0;
        }

        /// <summary>
        /// 获取用户组及对应的班组数据
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public IEnumerable<UserGroupSectionInfo> GetGroupSectionInfos(int projectId)
        {
            // This is an inner join, so groups whose sectionid matches no section row are dropped.
            // Only the group's status is filtered, not the section's.
            var query = from q in _context.evnerix_project_usergroup
                        join s in _context.evnerix_project_section
                        on q.sectionid equals s.id
                        where q.status == 1 && q.projectid == projectId
                        select new UserGroupSectionInfo
                        {
                            groupID = q.id,
                            groupTitle = q.title,
                            sectionID = q.sectionid,
                            sectionTitle = s.title
                        };

            // AsEnumerable does not run the query. It executes each time the caller enumerates the
            // result, which requires the context to still be alive.
            return query.AsEnumerable();
        }
    }
}
