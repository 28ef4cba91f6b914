/*
 * Serves project members and their related tables through one shared ApiConfigDbContext. It reads
 * a member's custom info keys by user group, adds and soft-deletes the member's key/value rows,
 * binds an app key to a member, and judges online status from refresh_time against a configurable
 * timeout. It also finds the machines a member is assigned through working groups. The methods do
 * not depend on each other and need no call order; every method that writes calls SaveChanges
 * before returning. Rows with status 1 count as live in most queries, deletion of a value sets
 * status to 0, and app-project-user rows are removed outright.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Requests;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixProjectUserRepository : ApiConfigRepositoryBase<evnerix_project_user>,
        IEvnerixProjectUserRepository
    {
        /// <summary>
        /// Holds the same context handed to the base class, so methods can query any table in it,
        /// not just evnerix_project_user.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectUserRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 获取当前用户的自定义key
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public IEnumerable<IdTitle> GetUserInfoKey(int mid, int projectid)
        {
            // Stays empty, not null, when the member has no active user row in the project.
            List<IdTitle> f = new List<IdTitle>();

            evnerix_project_user user =
                _context.evnerix_project_user.FirstOrDefault(q => q.mid == mid && q.projectid == projectid && q.status == 1);

            if (user != null)
            {
                // usergroupid is stored as a string on the user row but compared as an int on the
                // key table, so it is parsed here; a null or non-numeric value makes int.Parse
                // throw, and nothing here catches it.
                int usergroupId = int.Parse(user.usergroupid);
                IQueryable<evnerix_project_user_info_key> infoKeys =
                    _context.evnerix_project_user_info_key.Where(q => q.projectid == projectid && q.usergroupid == usergroupId && q.status == 1);

                // Enumerating the IQueryable is what sends the key query to the database.
                foreach (evnerix_project_user_info_key u in infoKeys)
                {
                    f.Add(new IdTitle()
                    {
                        id = u.id,
                        title = u.title
                    });
                }
            }

            return f;
        }

        public ResponseKeyValueResult AddProjectUserKeyValue(int mid, IList<ProjectUserKeyValue> keyValues)
        {
            try
            {
                // Deferred query of key ids that already hold an active value for this member;
                // each Contains call below runs it as a separate database check.
                IQueryable<int> hasKeyIds = _context.evnerix_project_user_info_value
                    .Where(q => q.mid == mid && q.status == 1).Select(q => q.keyid);

                // All-or-nothing check: if any supplied kid already has an active value, the whole
                // batch is rejected with KeyHasExist before anything is staged.
                foreach (ProjectUserKeyValue projectUserKeyValue in keyValues)
                {
                    if (hasKeyIds.Contains(projectUserKeyValue.kid))
                    {
                        return ResponseKeyValueResult.KeyHasExist;
                    }
                }

                List<evnerix_project_user_info_value> values = new List<evnerix_project_user_info_value>();
                foreach (ProjectUserKeyValue keyValue in keyValues)
                {
                    evnerix_project_user_info_value value = new evnerix_project_user_info_value()
                    {
                        mid = mid,
                        keyid = keyValue.kid,
                        value = keyValue.kvalue,
                        status = 1
                    };
                    values.Add(value);
                }
                _context.evnerix_project_user_info_value.AddRange(values);
                // SaveChanges returns the number of rows written, so an empty keyValues list
                // stages nothing, writes 0 rows and ends as Failed.
                if (_context.SaveChanges() > 0)
                {
                    return ResponseKeyValueResult.Successful;
                }
                return ResponseKeyValueResult.Failed;
            }
            catch
            {
                // Any exception, including a null keyValues list failing in the first loop, is
                // reported as Failed instead of reaching the caller.
                return ResponseKeyValueResult.Failed;
            }
        }

        /// <summary>
        /// Soft delete by setting status to 0; returns false when no active row has this id (so a
        /// second delete of the same id gives false) or when the save writes nothing.
        /// </summary>
        public bool DeleteProjectUserKeyValue(int id)
        {
            evnerix_project_user_info_value value =
                _context.evnerix_project_user_info_value.FirstOrDefault(q => q.id == id && q.status == 1);
            if (value != null)
            {
                value.status = 0;
                _context.evnerix_project_user_info_value.Update(value);
                if (_context.SaveChanges() > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Makes the app key and the member map one-to-one: it removes every row holding this
        /// appKey (for any member), then every row for this member (for any project), and inserts
        /// one active row stamped with the current time.
        /// </summary>
        public int UpdateUserAppKey(int mid, string appKey, int projectId)
        {
            List<evnerix_app_project_user> projectUsers = _context.evnerix_app_project_user.Where(q => q.appkey == appKey).ToList();
            if (projectUsers.Any())
            {
                foreach (evnerix_app_project_user user in projectUsers)
                {
                    _context.evnerix_app_project_user.Remove(user);
                    _context.SaveChanges();
                }
            }
            // Runs after the appKey pass, so a row matching both appKey and mid has already been
            // removed and is not found again.
            List<evnerix_app_project_user> userMids =
                _context.evnerix_app_project_user.Where(q => q.mid == mid).ToList();
            if (userMids.Any())
            {
                foreach (evnerix_app_project_user user in userMids)
                {
                    _context.evnerix_app_project_user.Remove(user);
                    _context.SaveChanges();
                }
            }

            evnerix_app_project_user evnerix_App_Project_User = new evnerix_app_project_user()
            {
                appkey = appKey,
                mid = mid,
                projectId = projectId,
                refresh_time = DateTime.Now,
                status = 1
            };
            _context.evnerix_app_project_user.Add(evnerix_App_Project_User);
            // The removals were saved earlier, so the returned count covers only the new row: 1 on
            // success.
            return _context.SaveChanges();
        }

        /// <summary>
        /// Returns an empty string when the member has no active binding for this project.
        /// </summary>
        public string GetUserAppKey(int mid, int projectId)
        {
            evnerix_app_project_user projectUser =
                _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);
            if (projectUser != null)
            {
                return projectUser.appkey;
            }

            return string.Empty;
        }


        /// <summary>
        /// Reads the mobile from the active project-user row; empty string when none matches.
        /// </summary>
        public string GetUserMobile(int mid, int projectId)
        {
            evnerix_project_user user =
               _context.evnerix_project_user.FirstOrDefault(q => q.projectid == projectId && q.mid == mid && q.status == 1);
            if (user != null)
            {
                return user.mobile;
            }

            return string.Empty;
        }

        /// <summary>
        /// Matches regardless of status, so it also reactivates a row with status 0; returns rows
        /// saved, or 0 when the member is not bound to this project.
        /// </summary>
        public int RefreshOnLine(int mid, int projectId)
        {
            evnerix_app_project_user projectUser =
                _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid);
            if (projectUser != null)
            {
                projectUser.status = 1;
                projectUser.refresh_time = DateTime.Now;
                _context.evnerix_app_project_user.Update(projectUser);
                return _context.SaveChanges();
            }

            return 0;
        }

        public bool IsOnlie(int mid, int projectId, string key)
        {
            // Default timeout in minutes, used when the config row named by key is missing or its
            // value converts to zero or less.
            int onlineTime = 5;
            evnerix_system_config conConfig =
                _context.evnerix_system_config.FirstOrDefault(q => q.key == key && q.status == 1);
            if (conConfig != null)
            {
                int onlineTimeOut = conConfig.value.ToInt();
                if (onlineTimeOut > 0)
                {
                    onlineTime = onlineTimeOut;
                }
            }

            evnerix_app_project_user projectUser =
                _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);
            if (projectUser != null)
            {
                // A row with no refresh_time counts as offline.
                if (projectUser.refresh_time.HasValue)
                {
                    DateTime time = DateTime.Now;
                    // Inclusive window: with a timeout of 5 and a refresh at 10:00, a check at
                    // 10:05 returns true and one at 10:06 returns false.
                    if (time.Subtract(projectUser.refresh_time.Value).TotalMinutes <= onlineTime)
                    {
                        return true;
                    }
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Unlike the other lookups, this one accepts any non-zero status on the user row.
        /// </summary>
        public List<evnerix_project_machine> GetMachinesByMid(int pid, int mid)
        {
            List<evnerix_project_machine> res = new List<evnerix_project_machine>();
            evnerix_project_user user = this._context.evnerix_project_user.FirstOrDefault(f =>
                f.projectid == pid && f.status != 0 && f.mid == mid);

            #region 权限验证

            if (user == null)
            {
                return res;
            }

            // Working groups of the member's section in this project that have started by now; the
            // query runs when ToList is called below.
            IQueryable<evnerix_project_working_group> groups = this._context.evnerix_project_working_group.Where(f =>
                f.section_id == user.sectionid && f.status != 0 && f.project_id == pid
                && f.start_date <= DateTime.Now);

            if (groups == null)
            {
                return res;
            }

            foreach (var item in groups.ToList())
            {
                // user_mids is a comma-separated id list compared as whole strings, so mid 12
                // matches "3,12" but not "123".
                if (item.user_mids.Split(',').Contains(mid.ToStr()))
                {
                    // Only active assignments of this member in this group are used.
                    List<int> machineids = this._context.evnerix_project_working_machine_set
                        .Where(f => f.status == 1 && f.user_mid == mid && f.workinggroup_id.Equals(item.id)).Select(s=>s.machine_id).ToList();
                    if(machineids.Any())
                    {
                        // Returns as soon as one group yields assignments, so machines in later
                        // matching groups are not included.
                        return _context.evnerix_project_machine.Where(f =>
                          f.status != 0 && machineids.Contains(f.id) && f.projectid == pid).ToList();
                    }
                }
            }

            #endregion 权限验证

            return res;
        }

        /// <summary>
        /// Loads the ids of all users with type 2 first, then returns the first project-user row in
        /// the project whose mid is one of them; null when there is none.
        /// </summary>
        public evnerix_project_user GetProjectManager(int projectId)
        {
            List<int> adminuser = this._context.evnerix_user.Where(f => f.type == 2).Select(s => s.id).ToList();
            return this._context.evnerix_project_user.FirstOrDefault(f => adminuser.Contains(f.mid) && f.projectid == projectId);
        }
    }
}
