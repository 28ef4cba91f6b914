/*
 * Reads and writes a project's tree of machine types, where top-level types have parentid 0, child
 * types point at their parent's id, and only rows with status 1 take part. Subtrees are collected
 * by recursive methods that run one query per node, and these feed the tree view, the descendant
 * id filter and the per-type machine counts. The paged list and the export both build one flat
 * set: top-level rows with t2 set to "N/A", united with child rows joined to their parent's title.
 * Import saves each new parent at once so its id exists before its children are added, then saves
 * all collected children together.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// Every query below is scoped by projectid and status 1, except the single-type lookup.
    /// </summary>
    class EvnerixProjectMachineTypeRepository : ApiConfigRepositoryBase<evnerix_project_machine_type>, IEvnerixProjectMachineTypeRepository
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectMachineTypeRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Starting from parentid 0 yields every active type of the project as a flat list; the
        /// tree shape lives only in pid, and every node is sent open and enabled.
        /// </summary>
        public IEnumerable<LevelSectionTree> GetLevelMachineTypes(int projectid)
        {
            var sections = new List<LevelSectionTree>();
            var sectionLists = GetSonMachineTypes(0, projectid);
            foreach (var item in sectionLists.ToList())
            {
                sections.Add(new LevelSectionTree()
                {
                    id = item.id,
                    title = item.title,
                    name = item.title,
                    pid = item.parentid,
                    open = true,
                    disabled = false
                });
            }
            return sections;
        }
        /// <summary>
        /// Returns descendants only, never parentId itself: first the direct children, then each
        /// child's subtree in turn. For roots 1 and 2 where 1 has child 3, parentId 0 gives [1, 2,
        /// 3]. The filter runs twice per call (two ToList calls) plus once more per child found.
        /// </summary>
        public IEnumerable<evnerix_project_machine_type> GetSonMachineTypes(int parentId, int projectid)
        {
            var lists = _context.evnerix_project_machine_type.Where(c => c.parentid == parentId && c.projectid == projectid && c.status == 1);
            return lists.ToList().Concat(lists.ToList().SelectMany(t => GetSonMachineTypes(t.id,projectid)));
        }
        /// <summary>
        /// Counts machines whose typeid is the given type or any of its descendants. For type 1
        /// with children 3 and 4, the set is {3, 4, 1}.
        /// </summary>
        int GetMachineCount(int parentId, int projectid)
        {
            var typeIds = GetSonMachineTypes(parentId, projectid).Select(m => m.id).ToList();
            typeIds.Add(parentId);
            return _context.evnerix_project_machine.Count(q => typeIds.Contains(q.typeid) && q.projectid == projectid && q.status == 1);
        }

        /// <summary>
        /// page is 1-based: page 2 with pagesize 10 skips 10 rows. A non-zero childType selects
        /// that one row and makes parentType ignored. Otherwise a non-zero parentType keeps only
        /// its descendants, not the parent row itself.
        /// </summary>
        public IPagedCollectionResult<MachineType> GetPagedList(int parentType, int childType, string machineName, int projectid, int page, int pagesize)
        {
            var result = new List<MachineType>();
            // Top-level rows use their own title as t1.
            var query0 = _context.evnerix_project_machine_type.Where(q => q.status == 1 && q.projectid == projectid && q.parentid == 0).Select(q => new MachineType { id = q.id, description = q.description, parentid = q.parentid, t2 = "N/A", t1 = q.title });
            var query1 = _context.evnerix_project_machine_type.Where(q => q.status == 1 && q.projectid == projectid && q.parentid != 0);
            // Child rows take t1 from the joined parent's title and t2 from their own. The parent
            // side of the join is not filtered by status or project.
            var query2 = query1.Join(_context.evnerix_project_machine_type, q => q.parentid, p => p.id, (q, p) => new MachineType { id = q.id, description = q.description, parentid = q.parentid,t2 = q.title, t1 = p.title });

            // Each filter starts as always-true, so an unset argument leaves rows untouched when
            // the three are combined with And.
            Expression<Func<MachineType, bool>> search = q => true;
            if (!string.IsNullOrEmpty(machineName))
            {
                search = q => q.t1.Contains(machineName) || q.t2.Contains(machineName);
            }
            Expression<Func<MachineType, bool>> child = q => true;
            if (childType != 0)
            {
                child = q => q.id == childType;
            }
            Expression<Func<MachineType, bool>> parent = q => true;
            if (parentType != 0 && childType == 0)
            {
                var ids = GetMachineTypeIds(parentType, projectid);
                parent = q => ids.Contains(q.id);
            }
            // Union also removes duplicate rows, and count is taken over all matching rows before
            // paging.
            var total = query0.Union(query2).Where(search.And(parent).And(child));
            var count = total.Count();
            var lists = total.Where(search.And(parent).And(child)).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();

            // Each row on the page costs a recursive subtree walk plus a count query.
            foreach (var m in lists)
            {
                result.Add(new MachineType { nums = GetMachineCount(m.id, projectid) ,description = m.description,id=m.id,parentid=m.parentid,t1=m.t1,t2=m.t2});            
            }

            IPagedCollectionResult<MachineType> list = new PagedCollectionResult<MachineType>(result, count);

            return list;
        }

        /// <summary>
        /// Yields the ids of every active descendant of id, excluding id; the list is empty when it
        /// has no children.
        /// </summary>
        public IList<int> GetMachineTypeIds(int id, int projectid)
        {

            var ids = new List<int>();
            var sectionLists = GetSonGetMachineTypes(id, projectid);
            foreach (var item in sectionLists.ToList())
            {
                ids.Add(item.id);
            }
            return ids;
        }
        private IEnumerable<evnerix_project_machine_type> GetSonGetMachineTypes(int parentId, int projectid)
        {
            var lists = _context.evnerix_project_machine_type.Where(c => c.parentid == parentId && c.projectid == projectid && c.status == 1);
            return lists.ToList().Concat(lists.ToList().SelectMany(t => GetSonGetMachineTypes(t.id, projectid)));
        }

        /// <summary>
        /// Rows are handled in input order. A parent saved for one row is found by title for later
        /// rows with the same ParentType.
        /// </summary>
        public CommonImportResult ImportMachineTypes(IEnumerable<MachineTypeList> machineTypes, int projectid)
        {
            var list = new List<evnerix_project_machine_type>();
            foreach (var machineType in machineTypes.ToList())
            {
                // Only an active top-level type with this exact title counts as the existing
                // parent.
                var parent = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == machineType.ParentType && q.projectid == projectid && q.status == 1 && q.parentid == 0);
                if (parent != null)
                {
                    if (!string.IsNullOrEmpty(machineType.ChildType))
                    {
                        // The existing-child check matches the title against any active child in
                        // the project, whatever its parent. Children queued in list are not yet in
                        // the database, so this check cannot see them.
                        var childs = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == machineType.ChildType && q.projectid == projectid && q.status == 1 && q.parentid > 0);
                        if (childs == null)
                        {
                            var child = new evnerix_project_machine_type() { parentid = parent.id, projectid = projectid, title = machineType.ChildType, description = machineType.Description, status = 1 };
                            list.Add(child);
                        }
                    }
                }
                else
                {
                    // The new top-level type takes the row's Description.
                    var parents = new evnerix_project_machine_type() { parentid = 0, projectid = projectid, title = machineType.ParentType, description = machineType.Description, status = 1 };
                    _context.evnerix_project_machine_type.Add(parents);
                    // Saving here fills in parents.id, which the child created below needs as its
                    // parentid.
                    _context.SaveChanges();
                    if (!string.IsNullOrEmpty(machineType.ChildType))
                    {
                        var childs = _context.evnerix_project_machine_type.FirstOrDefault(q => q.title == machineType.ChildType && q.projectid == projectid && q.status == 1 && q.parentid > 0);
                        if (childs == null)
                        {
                            var child = new evnerix_project_machine_type() { parentid = parents.id, projectid = projectid, title = machineType.ChildType, description = machineType.Description, status = 1 };
                            list.Add(child);
                        }
                    }
                }
            }
            try
            {
                // All queued children are saved in one call; parents saved earlier in the loop
                // remain even if this call throws. Success is reported as (1, "1"), and any
                // exception goes to the caller.
                _context.evnerix_project_machine_type.AddRange(list);
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same filters and row shape as the paged list, but unpaged. The name search only matches
        /// t1, which is the parent's title for child rows.
        /// </summary>
        public IEnumerable<MachineType> ExportMachineTypes(int parentType, int childType, string machineName, int projectid)
        {
            var result = new List<MachineType>();
            var query0 = _context.evnerix_project_machine_type.Where(q => q.status == 1 && q.projectid == projectid && q.parentid == 0).Select(q => new MachineType { id = q.id, description = q.description, parentid = q.parentid, t2 = "N/A", t1 = q.title });
            var query1 = _context.evnerix_project_machine_type.Where(q => q.status == 1 && q.projectid == projectid && q.parentid != 0);
            // As in the paged list, t1 is the parent's title and t2 the child's own title.
            var query2 = query1.Join(_context.evnerix_project_machine_type, q => q.parentid, c => c.id, (q, c) => new MachineType { id = q.id, description = q.description, parentid = q.parentid, t2 = q.title, t1 = c.title });

            Expression<Func<MachineType, bool>> search = q => true;
            if (!string.IsNullOrEmpty(machineName))
            {
                search = q => q.t1.Contains(machineName);
            }
            Expression<Func<MachineType, bool>> child = q => true;
            if (childType != 0)
            {
                child = q => q.id == childType;
            }
            Expression<Func<MachineType, bool>> parent = q => true;
            if (parentType != 0 && childType == 0)
            {
                var ids = GetMachineTypeIds(parentType, projectid);
                parent = q => ids.Contains(q.id);
            }
            var total = query0.Union(query2).Where(search.And(parent).And(child));
            var lists = total.Where(search.And(parent).And(child)).AsNoTracking().ToList();
            foreach (var m in lists)
            {
                result.Add(new MachineType {nums = GetMachineCount(m.id, projectid), description = m.description, id = m.id, parentid = m.parentid, t1 = m.t1, t2 = m.t2 });
            }
            return result;
        }

        /// <summary>
        /// The inner join drops machines whose type is inactive or belongs to another project.
        /// Requested ids that match nothing are simply absent from the result. The query runs only
        /// when the result is enumerated.
        /// </summary>
        public IEnumerable<MachineTypes> GetMachineTypes(IEnumerable<int> machineIds, int projectId)
        {
            return _context.evnerix_project_machine
                .Join(_context.evnerix_project_machine_type, m => m.typeid, t => t.id, (m, t) => new { m, t })
                .Where(q => q.m.projectid == projectId && q.t.projectid == projectId && q.m.status == 1 && q.t.status == 1 && machineIds.Contains(q.m.id))
                .Select(q => new MachineTypes()
                {
                    MachineId = q.m.id,
                    MachineType = q.t.title
                }).AsEnumerable();
        }

        /// <summary>
        /// Returns null when the id is missing or inactive; it is not scoped to a project.
        /// </summary>
        public evnerix_project_machine_type GetMachineType(int typeId)
        {
            return _context.evnerix_project_machine_type.FirstOrDefault(q => q.id == typeId && q.status == 1);
        }
    }
}
