/*
 * Reads and writes user, role, project-user and permission records through the EF Core context
 * given to the constructor, which every method shares. GetAdmins pages active users of one type
 * joined with their active roles. ImportUsers runs two passes: the first validates every row and
 * returns at the first row with any error, and only when all rows pass does the second create
 * login users and then project-user rows. CheckShiftTimes tests shift start and end points against
 * station records. The permission lookups pick the user's power ids by user type, through the
 * role-power links.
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
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Paged;
using System.Dynamic;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// Repository over evnerix_user; the queries in this class run on _context, not on base-class
    /// members.
    /// </summary>
    internal class EvnerixUserRepository : ApiConfigRepositoryBase<evnerix_user>, IEvnerixUserRepository
    {
        /// <summary>
        /// The same context instance passed to the base constructor, so reads and saves here use
        /// that instance's change tracker.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixUserRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }


        /// <summary>
        /// Page is 1-based: page 2 with pagesize 10 skips 10 rows and returns rows 11–20. The inner
        /// join drops users whose role is missing or inactive.
        /// </summary>
        public IPagedCollectionResult<AdminUser> GetAdmins(int userType, int page, int pagesize)
        {

            var paged = _context.evnerix_user.Where(q => q.status == (int)Common.Enums.Status.Normal && q.type==userType)
                .Join(_context.evnerix_user_roles, q => q.roleid, c => c.id, (q, c) => new { q, c })
                .Where(h => h.c.status == (int)Common.Enums.Status.Normal)
                .Select(h => new AdminUser()
                {
                    id = h.q.id,
                    email = h.q.email,
                    nickname = h.q.nickname,
                    rolename = h.c.name,
                })
                ;
            // The count runs as its own query on the filtered join before paging, so totalCount is
            // every matching row, not just this page.
            var totalCount = paged.Count();
            // Ordering by id before Skip/Take keeps pages stable between calls.
            var entities = paged.OrderBy(q => q.id).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();

            return new PagedCollectionResult<AdminUser>(entities, totalCount) ;
        }

        /// <summary>
        /// 批量导入用户
        /// </summary>
        /// <param name="users">用户列表</param>
        /// <param name="projectid">项目ID</param>
        /// <returns></returns>
        public CommonImportResult ImportUsers(IEnumerable<UserList> users, int projectid)
        {
            // Each entry is "row,errorcode", joined with ";" in the result.
            List<string> strErr = new List<string>();  //检测错误
            List<evnerix_project_user> userList = new List<evnerix_project_user>();
            // num is incremented before each row is checked, so the first user is reported as row
            // 2 and the third as row 4.
            int num = 1;
            int roleid = 0;
            // Mobiles and work codes already seen in this batch, so duplicates inside the import
            // are caught as well as ones already stored.
            List<string> strphonenumber = new List<string>();
            List<string> strnumber = new List<string>();
            foreach (var user in users)
            {
                num += 1;
                // A section matches by title only within this project and only while active.
                var section = _context.evnerix_project_section.Where(q => q.title == user.Section && q.projectid==projectid && q.status== (int)Common.Enums.Status.Normal).FirstOrDefault();
                if (section == null)
                {
                    strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.之前添加部门不存在)));
                }
                else
                {
                    // The group must belong to the section just found, not merely to the project.
                    var group = _context.evnerix_project_usergroup.Where(q => q.title == user.Usergroup &&q.projectid==projectid && q.sectionid == section.id && q.status == (int)Common.Enums.Status.Normal).FirstOrDefault();
                    if (group == null)
                    {
                        strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.之前添加分组不存在)));
                    }
                    roleid = group == null ? 0 : group.role_id.GetValueOrDefault();
                }
                if (!string.IsNullOrEmpty(user.Mobile))
                {
                    // A mobile repeated in the batch and also already stored adds the same code
                    // twice for one row.
                    if (strphonenumber.Contains(user.Mobile))
                    {
                        strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.手机业务账号已存在)));
                    }
                    // The mobile is checked against active users in all projects, while the work
                    // code below is checked only within this project.
                    var entityuser = _context.evnerix_user.Where(q => q.mobile == user.Mobile && q.status == (int)Common.Enums.Status.Normal).FirstOrDefault();
                    if (entityuser != null)
                    {
                        strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.手机业务账号已存在)));
                    }
                    strphonenumber.Add(user.Mobile);
                }
                else
                {
                    strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.手机业务账号不存在)));
                }
                // A blank work code is an error of its own, so every row needs both a mobile and a
                // work code.
                if (!string.IsNullOrEmpty(user.Work_code))
                {
                    if (strnumber.Contains(user.Work_code))
                    {
                        strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.人员账号已存在)));
                    }
                    var entityProjectUer = _context.evnerix_project_user.Where(q => q.work_code == user.Work_code&&q.projectid==projectid && q.status == (int)Common.Enums.Status.Normal).FirstOrDefault();
                    if (entityProjectUer != null)
                    {
                        strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.人员账号已存在)));
                    }
                    strnumber.Add(user.Work_code);
                }
                else
                {
                    strErr.Add(string.Format("{0},{1}", num, Convert.ToString((int)ErrorCode.人员编号不存在)));
                }

                // This check runs after each row, so validation stops at the first row with an
                // error and nothing has been written yet. For example, a third user with a missing
                // section and a blank work code returns "4,<code>;4,<code>".
                if (strErr.Any())
                {
                    return new CommonImportResult(0,string.Join(";", strErr));
                }
            }

            // Runs only when every row passed, so First finds the section and group the first pass
            // found, assuming the data has not changed in between.
            foreach (var user in users)
            {
                var section = _context.evnerix_project_section.Where(q => q.title == user.Section && q.projectid == projectid && q.status == (int)Common.Enums.Status.Normal).First();
                var group = _context.evnerix_project_usergroup.Where(q => q.title == user.Usergroup && q.projectid == projectid && q.sectionid == section.id && q.status == (int)Common.Enums.Status.Normal).First();
                roleid = group.role_id.GetValueOrDefault();
                // Sex "男" maps to Male and any other value, blank included, to Female. A blank
                // password is replaced by a fixed default before hashing with Get32MD5.
                var userAdd = new evnerix_user()
                {
                    nickname = user.Name,
                    sex = user.Sex == "男" ? (int)Common.Enums.Sex.Male : (int)Common.Enums.Sex.Female,
                    mobile = user.Mobile,
                    email = user.Email,
                    roleid = roleid,
                    type = (int)Common.Enums.Status.Normal,
                    password = MD5Helper.Get32MD5(string.IsNullOrWhiteSpace(user.Password) ? "123456" : user.Password),
                };
                _context.evnerix_user.Add(userAdd);
                // Saving each user here fills userAdd.id, which the project row needs as mid.
                // Login users are committed one at a time, while project rows are committed
                // together at the end.
                _context.SaveChanges();
                // A blank Create_time uses the current time, one that fails to parse leaves 0, and
                // a parsed one becomes the converted Unix value cast to int.
                int createTime = 0;
                if (!string.IsNullOrWhiteSpace(user.Create_time))
                {
                    DateTime parsedTime;
                    var parsed = DateTime.TryParse(user.Create_time, out parsedTime);
                    if (parsed)
                    {
                        createTime = (int)UnixTimeHelper.ConvertDataTimeLong(parsedTime);
                    }
                }
                else
                {
                    createTime = (int)UnixTimeHelper.ConvertDataTimeLong(DateTime.Now);
                }

                // usergroupid holds the group id as a string. The permission lookups join on
                // ug.id.ToString() to match it.
                evnerix_project_user projectUser = new evnerix_project_user()
                {
                    mid = userAdd.id,
                    name = user.Name,
                    sex = userAdd.sex,
                    sectionid = section.id,
                    usergroupid = group.id.ToString(),
                    mobile = user.Mobile,
                    fixed_line = user.Fixed_line,
                    work_email = user.Email,
                    work_code = user.Work_code,
                    create_time = createTime,
                    projectid = projectid,
                    rank = user.Rank
                };
                userList.Add(projectUser);
            }

            // The catch rethrows unchanged. Success is always reported as (1, "1").
            try
            {
                _context.evnerix_project_user.AddRange(userList);
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 交接班用到的验证
        /// </summary>
        /// <param name="times"></param>
        /// <param name="sectionid"></param>
        /// <param name="departid"></param>
        /// <returns></returns>
        public bool CheckShiftTimes(List<TimeCompare> times,int sectionid,int departid)
        {
            // Each start and end becomes a timestamp. The method returns false as soon as any one
            // of them falls inside a station record for this section and department whose range
            // holds it and whose endtime is not after now. An empty list returns true. Each
            // timestamp costs one query.
            int now = UnixTimeHelper.GetNow();
            var timestamps = new List<long>();
            foreach (var time in times)
            {
                var stime = UnixTimeHelper.ConvertDataTimeLong(time.StartTime);
                var etime = UnixTimeHelper.ConvertDataTimeLong(time.EndTime);
                timestamps.Add(stime);
                timestamps.Add(etime);
            }
            foreach (var compareTime in timestamps)
            {
                var any = _context.evnerix_project_station.Where(q => q.sectionid == sectionid && q.departid == departid
                && q.starttime <= compareTime && q.endtime >= compareTime && q.endtime <= now).Any();
                if (any)
                    return false;
            }

            return true;

        }

        [Obsolete("该方法已废弃！")]
        public IEnumerable<evnerix_user_power> GetUserPowers(int userId, int projectId)
        {
            // A missing or inactive user gets an empty list.
            var adminUser = _context.evnerix_user.FirstOrDefault(q => q.id == userId && q.status == (int)Common.Enums.Status.Normal);
            if (adminUser == null)
                return new List<evnerix_user_power>();

            // A super admin gets every active power, ordered by id.
            if (adminUser.type == (int)AdminUserType.超级管理员)
            {
                return _context.evnerix_user_power.Where(q => q.status == (int)Common.Enums.Status.Normal).OrderBy(q => q.id);
            }

            if (adminUser.type == (int)AdminUserType.后台管理)
            {
                // For back-office users the project's type id is used as the roleid in the
                // role-power table. Any and First each run this query.
                var hasPowers = _context.evnerix_project.Join(_context.evnerix_project_type, p => p.typeid, t => t.id, (p, t) => new { p, t })
                   .Where(h => h.p.id == projectId)
                   .Select(h => h.t.id);

                if (hasPowers.Any())
                {
                    var projectTypeId = hasPowers.First();
                    var projectTypePowers =
                        _context.evnerix_user_role_power.Where(q => q.roleid == projectTypeId && q.status == (int)Common.Enums.Status.Normal).Select(m => m.powerid)
                            .ToList();
                    // No powers for the project type gives an empty list. A project without a type
                    // falls through to the empty list at the end.
                    if (!projectTypePowers.Any())
                        return new List<evnerix_user_power>();

                    return _context.evnerix_user_power.Where(q => projectTypePowers.Contains(q.id) && q.status == (int)Common.Enums.Status.Normal).OrderBy(q => q.sorting)
                        .ThenBy(q => q.id);
                }
            }
            else
            {
                // Other users get their role from the project's usergroup, matched on the string
                // usergroupid, for this user and project.
                var roleIdQuery = _context.evnerix_project_user.Join(_context.evnerix_project_usergroup, p => p.usergroupid, ug => ug.id.ToString(), (p, ug) => new { p, ug })
                   .Where(h => h.p.mid == userId && h.p.projectid == projectId)
                   .Select(h => h.ug);

                if (roleIdQuery.FirstOrDefault() != null)
                {
                    // First re-runs the query checked just above. role_id is converted through the
                    // ToStr and ToInt extensions.
                    var roleId = roleIdQuery.First().role_id.ToStr().ToInt();
                    var powers =
                        _context.evnerix_user_role_power.Where(q => q.roleid == roleId && q.status == (int)Common.Enums.Status.Normal).Select(m => m.powerid)
                            .ToList();
                    if (!powers.Any())
                        return new List<evnerix_user_power>();

                    return _context.evnerix_user_power.Where(q => powers.Contains(q.id) && q.status == (int)Common.Enums.Status.Normal).OrderBy(q => q.sorting)
                        .ThenBy(q => q.id);
                }

            }
            // Reached when a back-office project has no type or a user has no group in the
            // project.
            return new List<evnerix_user_power>();
       


        }

        /// <summary>
        /// Returns all active descendants of parentId. Each child is followed by its own
        /// descendants: for parent "5" with child 7, whose child is 9, the result is 7 then 9. Each
        /// level runs the query twice, once for each ToList.
        /// </summary>
        protected IEnumerable<evnerix_user_power> GetSonLevelPowers(string parentId)
        {
            var powers = _context.evnerix_user_power.Where(c => c.parent == parentId && c.status == (int)Common.Enums.Status.Normal);
            return powers.ToList().Concat(powers.ToList().SelectMany(t => GetSonLevelPowers(t.id.ToString())));

        }

        /// <summary>
        /// 获取项目模块资源
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="projectId"></param>
        /// <param name="parent">父模板Id</param>
        /// <returns></returns>
        public IEnumerable<evnerix_user_power> GetModulePowers(int userId, int projectId, string parent)
        {
            // Same as GetUserPowers except for super admins, who get only the subtree under
            // parent. The other branches ignore parent.
            var adminUser = _context.evnerix_user.FirstOrDefault(q => q.id == userId && q.status == (int)Common.Enums.Status.Normal);
            if (adminUser == null)
                return new List<evnerix_user_power>();

            if (adminUser.type == (int)AdminUserType.超级管理员)
            {
                // The parent's own id is included with its descendants, so the result holds the
                // module itself and everything under it.
                List<int> Powers = new List<int>() { ConvertExtensions.ToInt(parent) };
                var powers = GetSonLevelPowers(parent);
                foreach (var item in powers.ToList())
                {
                    Powers.Add(item.id);
                }
                // Filtering on active status again and ordering by id gives the module entry and
                // its subtree as one flat list.
                return _context.evnerix_user_power.Where(q =>q.status == (int)Common.Enums.Status.Normal&& Powers.Contains(q.id)).OrderBy(q => q.id);
            }

            if (adminUser.type == (int)AdminUserType.后台管理)
            {
                var hasPowers = _context.evnerix_project.Join(_context.evnerix_project_type, p => p.typeid, t => t.id, (p, t) => new { p, t })
                   .Where(h => h.p.id == projectId)
                   .Select(h => h.t.id);

                if (hasPowers.Any())
                {
                    var projectTypeId = hasPowers.First();
                    var projectTypePowers =
                        _context.evnerix_user_role_power.Where(q => q.roleid == projectTypeId && q.status == (int)Common.Enums.Status.Normal).Select(m => m.powerid)
                            .ToList();
                    if (!projectTypePowers.Any())
                        return new List<evnerix_user_power>();

                    return _context.evnerix_user_power.Where(q => projectTypePowers.Contains(q.id) && q.status == (int)Common.Enums.Status.Normal).OrderBy(q => q.sorting)
                        .ThenBy(q => q.id);
                }
            }
            else
            {
                var roleIdQuery = _context.evnerix_project_user.Join(_context.evnerix_project_usergroup, p => p.usergroupid, ug => ug.id.ToString(), (p, ug) => new { p, ug })
                   .Where(h => h.p.mid == userId && h.p.projectid == projectId)
                   .Select(h => h.ug);

                if (roleIdQuery.FirstOrDefault() != null)
                {
                    var roleId = roleIdQuery.First().role_id.ToStr().ToInt();
                    var powers =
                        _context.evnerix_user_role_power.Where(q => q.roleid == roleId && q.status == (int)Common.Enums.Status.Normal).Select(m => m.powerid)
                            .ToList();
                    if (!powers.Any())
                        return new List<evnerix_user_power>();

                    return _context.evnerix_user_power.Where(q => powers.Contains(q.id) && q.status == (int)Common.Enums.Status.Normal).OrderBy(q => q.sorting)
                        .ThenBy(q => q.id);
                }

            }
            return new List<evnerix_user_power>();
        }
        /// <summary>
        /// 获取APP菜单
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_user_power> GetAppPowers(int userId, int projectId)
        {
            // Uses the role stored on the user record, not the project usergroup role the other
            // lookups use.
            var user = _context.evnerix_user.FirstOrDefault(q => q.id == userId && q.status == (int)Common.Enums.Status.Normal);

            if (user == null)
                return new List<evnerix_user_power>();

            // Power ids linked to that role, kept as a list so the next query can test membership
            // with Contains.
            var powers = _context.evnerix_user_role_power.Where(q => q.roleid == user.roleid && q.status == (int)Common.Enums.Status.Normal).Select(m => m.powerid).ToList();

            List<evnerix_user_power> powerList = new List<evnerix_user_power>();
            // Top-level entries are the role's active powers whose parent is "0", ordered by id.
            var topPowers = _context.evnerix_user_power.Where(q => powers.Contains(q.id) && q.status == (int)Common.Enums.Status.Normal && q.parent == "0").OrderBy(q => q.id);
            foreach (var power in topPowers.ToList())
            {
                powerList.Add(power);
                // Each top power is followed by its active type-3 children, ordered by sorting.
                // The children are not filtered by the role's power ids. For top powers 2 and 4
                // the result is 2, the children of 2, then 4 and the children of 4.
                powerList.AddRange(_context.evnerix_user_power.Where(q => q.parent == power.id.ToString() && q.type == 3 && q.status == (int)Common.Enums.Status.Normal).OrderBy(q => q.sorting).ToList());
            }

            return powerList;
        }

   

    }
}
