/*
 * Reads a project's section hierarchy, machine-to-section links, users, departments and exception
 * types from ApiTpmDbContext for the repositories that derive from this class. Parent and child
 * lookups walk trees linked by a parent id column. Some walks query the database once per level,
 * and others load the project's rows once and recurse over that in-memory list. Many methods
 * return un-materialized queries or lazily concatenated sequences, so they must be enumerated
 * while the context is still alive. Rows generally count as active when status is 1, and a few
 * lookups instead accept any status other than 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Utility.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// Keeps its own typed reference to the context that is also handed to the generic base
    /// repository, so the helpers below can reach tables other than TEntity's.
    /// </summary>
    internal abstract class TpmRepositoryBase<TEntity> : RepositoryBase<TEntity> where TEntity : EntityBase
    {
        private readonly ApiTpmDbContext _context;

        protected TpmRepositoryBase(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 递归查询组织上级
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_level_section> GetParentLevelSections(int id, int projectid)
        {
            // The project id is passed down the recursion but is not part of this filter, so the
            // match is by id and active status only.
            var firstQuery = _context.evnerix_project_level_section.Where(c => c.id == id && c.status == 1);
            // The first level is fetched immediately, but the parent lookups inside SelectMany run
            // only when the result is enumerated, one query per ancestor. The walk stops when no
            // active row matches, such as a parent id with no row.
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetParentLevelSections(t.parentid, projectid))
                );
        }

        public IEnumerable<evnerix_project_level_section> GetSonLevelSections(int parentId, int projectid)
        {
            // Unlike the parent walk, this filter does restrict to the given project.
            var firstQuery = _context.evnerix_project_level_section.Where(c => c.parentid == parentId && c.projectid == projectid && c.status == 1);
            // Each level's direct children come first, then each child's subtree, and the start
            // node is excluded. Example: 1 has children 2 and 3, and 2 has child 4; starting at 1
            // yields 2, 3, 4.
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetSonLevelSections(t.id, projectid))
                );
        }
        public IEnumerable<evnerix_project_level_section> GetAllSections(int projectid)
        { 
            // Returns the query itself, not a list, so each enumeration hits the database again.
            return _context.evnerix_project_level_section.Where(q=> q.projectid == projectid && q.status == 1);
        }
        //下级
        public IEnumerable<evnerix_project_level_section> GetAllSonLevelSections(int parentId, IEnumerable<evnerix_project_level_section> list)
        {
            // Works only on the supplied sequence and filters status 1 itself. If that sequence is
            // a live query, every level of the recursion re-enumerates it.
            var firstQuery = list.Where(c => c.parentid == parentId && c.status == 1);
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetAllSonLevelSections(t.id,list))
                );
        }
        //上级
        public IEnumerable<evnerix_project_level_section> GetAllParentLevelSections(int id, IEnumerable<evnerix_project_level_section> list)
        {
            // In-memory ancestor chain, starting with the node itself, then following parentid
            // through the supplied sequence until no active match remains.
            var firstQuery = list.Where(c => c.id == id && c.status == 1);
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetAllParentLevelSections(t.parentid,list))
                );
        }
        /// <summary>
        /// 递归查询组织
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_level_section> GetSonLevelSection(int parentId, int projectId)
        {
            List<evnerix_project_level_section> sectionList = new List<evnerix_project_level_section>();
            // Loads every non-deleted section of the project once, untracked, so the tree walk
            // below runs in memory without further queries.
            List<evnerix_project_level_section> all = _context.evnerix_project_level_section.Where(f => f.projectid == projectId && f.status != 0).AsNoTracking().ToList();
            evnerix_project_level_section first = all.FirstOrDefault(f => f.id == parentId);
            // An unknown or deleted start section gives an empty result, not an error.
            if (first == null)
            {
                return sectionList;
            }
            // The recursion keeps only status 1 children, so a child with another non-zero status
            // is dropped together with its subtree. The start node only needed status other than
            // 0.
            sectionList = GetAllSonLevelSections(parentId, all).ToList();
            // The start section is appended after its descendants, so it comes last in the result.
            sectionList.Add(first);
            return sectionList.Distinct();
        }

        /// <summary>
        /// 查询区域包括 机器软硬件信息
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public List<int> GetMachineIdsBySection(int parentId, int projectId)
        {
            // Deferred: the ids are computed when the query below is translated, which runs the
            // in-memory tree walk then.
            IEnumerable<int> sectionsIds = this.GetSonLevelSection(parentId, projectId).Select(s=>s.id);

            // Only attribution type 1 rows whose station is the start section or one of its
            // descendants count. With no matching sections the id list is empty and the result is
            // an empty list.
            return _context.evnerix_project_machine_attribution.Where(f => f.attribution== 1 && f.projectid == projectId && sectionsIds.Contains(f.station) && f.status != 0).AsNoTracking().Select(s => s.machine).Distinct().ToList();

        }

        /// <summary>
        /// 递归查询组织上级
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_level_section> GetParentSelfLevelSections(int parentid, int projectid)
        {
            // Returns the section itself followed by its ancestors, with the ancestor part
            // delegated to GetParentLevelSections, so it yields the same sequence as calling that
            // method with this id.
            var firstQuery = _context.evnerix_project_level_section.Where(c => c.id == parentid && c.status == 1);
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetParentLevelSections(t.parentid, projectid))
                );
        }

        /// <summary>
        /// 根据机器ID获取组织
        /// </summary>
        /// <param name="machineId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public evnerix_project_level_section GetLevelSectionByMachineId(int machineId, int projectId)
        {
            // The machine link is matched without a project filter. The project is applied only to
            // the section lookup that follows.
            var levelsectionmachine = _context.evnerix_project_machine_attribution.FirstOrDefault(t => t.machine == machineId &&  t.attribution== 1 && t.status == 1);
            if (levelsectionmachine != null)
            {
                // Null is returned both when the machine has no active link and when the linked
                // station is not an active section of this project.
                var levelsection = _context.evnerix_project_level_section.FirstOrDefault(t => t.id == levelsectionmachine.station && t.status == 1 && t.projectid == projectId);
                if (levelsection != null)
                {
                    return levelsection;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取工厂
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public evnerix_project_level_section GetTopLevelSection(int projectId)
        {
            // A parent id of 0 marks the root of a project's section tree.
            return _context.evnerix_project_level_section.FirstOrDefault(t => t.parentid == 0 && t.status == 1 && t.projectid == projectId);
        }

        /// <summary>
        /// 根据维修ID获取增援人员
        /// </summary>
        /// <param name="repairId"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_repair_add_user> GetAddUserListByRepairId(int repairId)
        {
            // Deferred query, evaluated when the caller enumerates it.
            return _context.evnerix_project_repair_add_user.Where(t => t.repairid == repairId && t.status == 1);
        }

        /// <summary>
        /// 根据FaultId获取MachineFault
        /// </summary>
        /// <param name="faultId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_machine_fault> GetMachineFaultByFaultId(int faultId, int projectId)
        {
            return _context.evnerix_project_machine_fault.Where(t => t.id == faultId && t.status == 1 && t.projectid == projectId);
        }

        /// <summary>
        /// 根据repairId获取Mute
        /// </summary>
        /// <param name="repairId"></param>
        /// <param name="projectId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public evnerix_app_mute GetAppMuteByRepairId(int repairId, int projectId, int userId)
        {
            // No status filter is applied here, and null means no matching row.
            return _context.evnerix_app_mute.FirstOrDefault(t => t.repairid == repairId && t.projectid == projectId && t.mid == userId);
        }

        /// <summary>
        /// 根据用户ID查询用户部门
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public Repository.Entities.evnerix_project_section GetSectionByUserId(int userId)
        {
            // Inner join, so a user row whose section is missing or inactive yields nothing.
            // Neither side is filtered by project.
            var query = from  p in _context.evnerix_project_user 
                              join q in _context.evnerix_project_section on p.sectionid equals q.id 
                              where p.status == 1 && p.mid == userId && q.status == 1
                        select q;
            return query.FirstOrDefault();
        }

        /// <summary>
        /// 根据SectionType查询用户
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_user> GetUserBySectionType(int projectId, int type)
        {
            // Type 0 skips the section type filter and returns every active user of the project
            // who has an active section.
            if (type==0 )
            {
                return from user in _context.evnerix_project_user
                       join section in _context.evnerix_project_section on user.sectionid equals section.id
                       where user.status == 1 && section.status == 1 && user.projectid == projectId
                       select user;
            }
            else
            {
                return from user in _context.evnerix_project_user
                       join section in _context.evnerix_project_section on user.sectionid equals section.id
                       where user.status == 1 && section.status == 1 && user.projectid == projectId && section.type == type
                       select user;
            }
        }

        /// <summary>
        /// 根据Mid查询OpenId
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public string GetUserOpenId(int mid, int projectId)
        {
            // An empty string, not null, signals that the user has no active row for this project.
            var user = _context.evnerix_app_project_user.FirstOrDefault(q => q.projectId == projectId && q.mid == mid && q.status == 1);
            if(user != null)
            {
                return user.openid;
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据projectId查询语音播报语种
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public int GetProjectLanguage(int projectId)
        {
            var project = _context.evnerix_project.FirstOrDefault(t => t.id == projectId);
            // Falls back to 0 when the project row does not exist.
            return project?.language ?? 0;
        }

        /// <summary>
        /// 根据MID获取用户
        /// </summary>
        /// <param name="mid"></param>
        /// <returns></returns>
        public evnerix_project_user GetUserByMid(int mid)
        {
            // Not scoped to a project, so it returns the first active row for this mid across
            // projects.
            return _context.evnerix_project_user.FirstOrDefault(t => t.mid == mid && t.status == 1);
        }

        /// <summary>
        /// 根据部门获取用户Id
        /// </summary>
        /// <param name="department"></param>
        /// <returns></returns>
        public IEnumerable<int> GetUserIdsByDepartment(int department, int projectId)
        {
            // Projects only the mid column before materializing, then copies the values into a
            // plain list of ints.
            var list = _context.evnerix_project_user.Where(q => q.status == 1 && q.projectid == projectId && q.sectionid == department)
           .Select(q => new
           {
               q.mid

           }).ToList();

            return list.Select(t => t.mid).ToList();
        }

        public IEnumerable<evnerix_andon_expection_type> GetExpectionSonLevel(int parent, int projectid)
        {
            // A parent of 0 means the whole active exception type list of the project.
            if (parent == 0)
            {
                return GetAllExpections(projectid);
            }
            else
            {
                var section = _context.evnerix_andon_expection_type.Where(c => c.id == parent && c.projectid == projectid && c.status == 1).FirstOrDefault();
                // A top-level type (parent 0) also returns the full list, which then includes the
                // type itself and its siblings. Example: type 5 with parent 0 yields every active
                // type of the project.
                if (section != null && section.parent == 0)
                {
                    return GetAllExpections(projectid);
                }
                // Otherwise only descendants are returned, excluding the type itself. An unknown
                // id is still searched as a parent value and usually yields nothing.
                return GetSonLevelExpections(parent, GetAllExpections(projectid));
            }
        }

        //查询下级
        private IEnumerable<evnerix_andon_expection_type> GetSonLevelExpections(int parentId, List<evnerix_andon_expection_type> sectionList)
        {
            // No status check here, because the list from GetAllExpections already holds only
            // status 1 rows.
            var firstQuery = sectionList.Where(f => f.parent == parentId);
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetSonLevelExpections(t.id,sectionList))
                );
        }

        private List<evnerix_andon_expection_type> GetAllExpections(int projectid)
        {
            // Untracked and fully materialized, so the recursive walk works on this snapshot only.
            return _context.evnerix_andon_expection_type.Where(q => q.projectid == projectid && q.status == 1).AsNoTracking().ToList();
        }

        public List<evnerix_andon_expection_type> GetExpectionSonSelfLevel(int parent, int projectid)
        {
            List<evnerix_andon_expection_type> sectionAllList = new List<evnerix_andon_expection_type>();
            // The start type only needs a status other than 0. It goes first in the result when
            // found.
            var section = _context.evnerix_andon_expection_type.FirstOrDefault(f => f.projectid == projectid && f.status != 0 && f.id == parent);
            if (section != null)
            {
                sectionAllList.Add(section);
            }
            // Whatever GetExpectionSonLevel yields follows the start type, so a top-level start
            // brings in the project's full list after it.
            var list = GetExpectionSonLevel(parent, projectid).ToList();

            if (list.Any())
            {
                sectionAllList.AddRange(list);
            }

            return sectionAllList;
        }
        //查询上级  包括自己
        public IEnumerable<evnerix_andon_expection_type> GetExpectionParent (int id, int projectid)
        {
            // Queries the database once per ancestor, starting with the type itself. The project
            // id is forwarded but not used in the filter.
            var firstQuery = _context.evnerix_andon_expection_type.Where(c => c.id == id && c.status == 1);
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetExpectionParent(t.parent, projectid))
                );
        }

        public IEnumerable<evnerix_andon_expection_type> GetExpectionParent(int id, int projectid, List<evnerix_andon_expection_type> list)
        {
            // Same ancestor walk as the overload above, but over a caller-supplied list, so it
            // needs no database access when that list is already materialized.
            var firstQuery = list.Where(c => c.id == id && c.status == 1);
            return firstQuery.ToList()
                .Concat(
                    firstQuery.ToList().SelectMany(t => GetExpectionParent(t.parent, projectid, list))
                );
        }
    }
}
