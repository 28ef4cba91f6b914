/*
 * Reads project configuration from the ApiConfigDbContext: projects, dictionary entries, users,
 * and above all the tree of level sections (linked through parentid) and the attributions that
 * place machines at a section (their station). Tree methods walk that tree either with one query
 * per node or by loading a project's sections once and recursing in memory. Machine methods take a
 * set of section ids, join attributions to machines and filter by project, normal status and, for
 * the NC variants, machine category. Most queries keep only rows whose status is RowState.Normal.
 * Several recursive methods return lazily concatenated sequences, so part of their database work
 * runs when the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Query;
using Evnerix.Middlelayer.Repository.Response;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using Evnerix.Middlelayer.Utility.Extensions.Maps;
using Evnerix.Middlelayer.Dapper;


namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// Shared query helpers for repositories whose entity derives from ConfigEntityBase; none of
    /// the methods use TEntity, they query the context's tables directly.
    /// </summary>
    internal abstract class ApiConfigRepositoryBase<TEntity> : RepositoryBase<TEntity>
        where TEntity : ConfigEntityBase
    {
        /// <summary>
        /// The same context instance handed to the base class, kept here so the helpers can reach
        /// tables other than TEntity's.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        protected ApiConfigRepositoryBase(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }


        /// <summary>
        /// Returns the project's language value, or 0 when no project has this id.
        /// </summary>
        public int GetProjectLanguage(int projectId)
        {
            var project = _context.evnerix_project.FirstOrDefault(t => t.id == projectId);
            return project?.language ?? 0;
        }

        /// <summary>
        /// Returns id first, then the ids of all its descendants; with id 0 the list is 0 followed
        /// by every normal section of the project.
        /// </summary>
        public IEnumerable<int> GetLevelSectionIds(int id, int projectid)
        {
            var list = new List<int>(); var sons = GetSonLevelSections(id, projectid);
            list.Add(id);
            foreach (var item in sons.ToList())
            {
                list.Add(item.id);
            }
            return list;
        }

        /// <summary>
        /// Builds the path from root to section by sorting the section and its ancestors by levelid
        /// ascending. Example: section 7 (levelid 3) under 4 (levelid 2) under 1 (levelid 1) gives
        /// the titles of 1, 4, 7. An unknown or non-normal id gives an empty list.
        /// </summary>
        public IEnumerable<string> GetLevelSectionTitles(int id, int projectid)
        {
            var list = new List<string>(); var sections = GetParentLevelSections(id, projectid);
            foreach (var item in sections.ToList().OrderBy(q => q.levelid))
            {

                list.Add(item.title);

            }
            return list;
        }

        /// <summary>
        /// Walks upward: the matching section, then recursively its parent via parentid. The climb
        /// stops when no normal row in the project has the requested id, such as parentid 0 of a
        /// root. The recursion sits inside a deferred SelectMany, so the parent queries run only
        /// when the result is enumerated.
        /// </summary>
        public IEnumerable<evnerix_project_level_section> GetParentLevelSections(int id, int projectid)
        {
            var sections = _context.evnerix_project_level_section
                .Where(c => c.id == id && c.projectid == projectid && c.status == (int)RowState.Normal);
            return sections.ToList().Concat(sections.ToList().SelectMany(t => GetParentLevelSections(t.parentid, projectid)));
        }

        /// <summary>
        /// Returns the descendants of parentId, never the section itself. Id 0 stands for the whole
        /// tree, so every normal section of the project is returned. A top-level section is
        /// expanded with one query per node; any other id, including one that is not found, is
        /// expanded in memory over the project's sections loaded once.
        /// </summary>
        public IEnumerable<evnerix_project_level_section> GetSonLevelSections(int parentId, int projectid)
        {
            if (parentId == 0)
            {
                return GetAllSections(projectid);
            }
            else
            {
                var parentSection = _context.evnerix_project_level_section.Where(c => c.id == parentId && c.projectid == projectid && c.status == (int)RowState.Normal)
                    .FirstOrDefault();
                if (parentSection != null && parentSection.parentid == 0)
                {
                    return GetSonLevelSectionsLop(parentSection.id, projectid);
                }
                else
                {
                    return GetSonLevelSections(parentId, GetAllSections(projectid));
                }
            }
        }

        /// <summary>
        /// Depth-first over the database: each node's direct children are queried, and each child's
        /// subtree is appended after them as the sequence is enumerated.
        /// </summary>
        private IEnumerable<evnerix_project_level_section> GetSonLevelSectionsLop(int parentId, int projectid)
        {
            var sections = _context.evnerix_project_level_section
                .Where(c => c.parentid == parentId && c.projectid == projectid && c.status == (int)RowState.Normal);
            return sections.ToList().Concat(sections.ToList().SelectMany(t => GetSonLevelSectionsLop(t.id, projectid)));
        }

        /// <summary>
        /// In-memory form of the descent: direct children of parentId within sectionList, followed
        /// by each child's subtree. Only sections in the list (normal, same project) can appear.
        /// </summary>
        private IEnumerable<evnerix_project_level_section> GetSonLevelSections(int parentId, List<evnerix_project_level_section> sectionList)
        {
            var data = sectionList.Where(f => f.parentid == parentId);
            return data.ToList().Concat(data.SelectMany(t => GetSonLevelSections(t.id, sectionList)));
        }

        /// <summary>
        /// Loads every normal section of the project untracked, so the in-memory walks add no
        /// entities to the context's change tracker.
        /// </summary>
        private List<evnerix_project_level_section> GetAllSections(int projectid)
        {
            return _context.evnerix_project_level_section.AsNoTracking().Where(q => q.projectid == projectid && q.status == (int)RowState.Normal).ToList();
        }

        /// <summary>
        /// 根据当前分组和S0分组获取分组数据
        /// </summary>
        public IEnumerable<evnerix_project_level_section> GetLevelSections(int id, int projectid)
        {
            var list = new List<evnerix_project_level_section>(); var sons = GetSonLevelSections(id, projectid);
            foreach (var item in sons.ToList())
            {
                list.Add(item);
            }
            // The section itself is looked up by id alone, without the project or status filters,
            // and is appended only if the descendant list does not already hold it.
            var son = _context.evnerix_project_level_section.FirstOrDefault(q => q.id == id);
            if (son != null && list.Select(m => m.id).Contains(son.id) == false)
            {
                list.Add(son);
            }
            return list;
        }

        /// <summary>
        /// Returns the key/value pairs of the project's normal dictionary rows in category key, or
        /// an empty list when there are none.
        /// </summary>
        public IEnumerable<ResponseKeyValue> GetDictKeyValues(int projectId, string key)
        {
            var list = new List<ResponseKeyValue>();
            var dicts = _context.evnerix_tr_dict.Where(q => q.projectId == projectId && q.cat == key && q.status == (int)RowState.Normal);
            if (dicts.Any())
            {
                foreach (var item in dicts.ToList())
                {
                    list.Add(new ResponseKeyValue(item.dkey, item.dval));
                }
            }
            return list;
        }

        public evnerix_project_level_section GetLevelSection(int id, int projectid)
        {
            return _context.evnerix_project_level_section.FirstOrDefault(t => t.id == id && t.projectid == projectid && t.status == (int)RowState.Normal);
        }

        /// <summary>
        /// Deferred query: nothing runs until the caller enumerates, and AsEnumerable makes any
        /// further LINQ run in memory. The top-level parent's own status is not checked.
        /// </summary>
        public IEnumerable<evnerix_project_level_section> GetSecondLevelSection(int projectid)
        {
            // Self-join that returns children of top-level sections. Only children in normal
            // status are returned.
            return _context.evnerix_project_level_section.Join(_context.evnerix_project_level_section, q => q.id, qq => qq.parentid, (q, qq) => new { q, qq })
                .Where(h => h.q.parentid == 0 && h.q.projectid == projectid && h.qq.status == (int)RowState.Normal).Select(h => h.qq).AsEnumerable();
        }

        /// <summary>
        /// Takes the first normal attribution for the machine in any project, or null when there is
        /// none.
        /// </summary>
        public evnerix_project_machine_attribution GetMachineAttributionByMachineId(int machineId)
        {
            return _context.evnerix_project_machine_attribution.FirstOrDefault(t => t.machine == machineId && t.status == (int)RowState.Normal);
        }

        /// <summary>
        /// Same upward walk as GetParentLevelSections, starting at parentid: that section followed
        /// by its ancestors.
        /// </summary>
        public IEnumerable<evnerix_project_level_section> GetParentSelfLevelSections(int parentid, int projectid)
        {
            var sections = _context.evnerix_project_level_section
                .Where(c => c.id == parentid && c.projectid == projectid && c.status == (int)RowState.Normal);
            return sections.ToList().Concat(sections.ToList().SelectMany(t => GetParentLevelSections(t.parentid, projectid)));
        }

        /// <summary>
        /// 根据SectionId查询MachineIds
        /// </summary>
        /// <param name="sectionIds">sectionId集合</param>
        public IEnumerable<int> GetMachineIdsBySectionIds(IEnumerable<int> sectionIds, int projectid)
        {
            // Joins each attribution to its machine and keeps normal pairs of the project whose
            // station is in sectionIds. The query is deferred and unordered, and a machine
            // attributed to several listed sections appears once per attribution.
            return _context.evnerix_project_machine_attribution.Join(_context.evnerix_project_machine, q => q.machine, m => m.id, (q, m) => new { q, m })
            .Where(h => h.m.projectid == projectid && h.q.status == (int)RowState.Normal && h.m.status == (int)RowState.Normal
            && sectionIds.Contains(h.q.station)).Select(h => h.q.machine);
        }

        public IEnumerable<evnerix_project_level_section> GetLevelSectionsBySectionIds(IEnumerable<int> sectionIds, int projectid)
        {
            // Deferred query; ids that are missing, belong to another project or are not normal
            // are dropped.
            return _context.evnerix_project_level_section.Where(t => sectionIds.Contains(t.id) && t.projectid == projectid && t.status == (int)RowState.Normal);
        }

        /// <summary>
        /// 分组及其下级分组中所有正常机台的Id
        /// </summary>
        public IEnumerable<int> GetLevelSectionMachineIds(int id, int projectid)
        {
            // Section plus descendants, then the machines attributed to them ordered by sorting
            // and then id; ToList makes the query run here rather than at the caller.
            var list = GetLevelSectionIds(id, projectid).ToList();
            return _context.evnerix_project_machine_attribution.Join(_context.evnerix_project_machine, q => q.machine, m => m.id, (q, m) => new { q, m })
             .Where(h => list.Contains(h.q.station) && h.q.status == (int)RowState.Normal && h.m.status == (int)RowState.Normal && h.m.projectid == projectid)
             .OrderBy(h => h.m.sorting).ThenBy(h => h.m.id).Select(h => h.q.machine).ToList();
        }

        public IEnumerable<int> GetNCLevelSectionMachineIds(int id, int projectid)
        {
            // Same id list as GetLevelSectionIds: the section followed by its descendants.
            var list = new List<int>(); var sons = GetSonLevelSections(id, projectid);
            list.Add(id);
            foreach (var item in sons.ToList())
            {
                list.Add(item.id);
            }

            // Like GetLevelSectionMachineIds, but also limited to machines whose category is NC.
            var machineids = _context.evnerix_project_machine_attribution.Join(_context.evnerix_project_machine, q => q.machine, m => m.id, (q, m) => new { q, m })
             .Where(h => list.Contains(h.q.station) && h.q.status == (int)RowState.Normal && h.m.status == (int)RowState.Normal
             && h.m.projectid == projectid && h.m.category == (int)ModuleEnum.MachineCategory.NC).OrderBy(h => h.m.sorting).ThenBy(h => h.m.id).Select(h => h.q.machine);

            var ids = machineids.ToList();

            return ids;
        }

        /// <summary>
        /// Returns the section and its descendants that lead to at least one normal NC machine,
        /// dropping each subtree that has none. Sections arrive top-down from
        /// GetSonLevelSectionsByParentId, so a parent is tested before its children.
        /// </summary>
        public IEnumerable<evnerix_project_level_section> GetNCLevelSections(int id, int projectid)
        {
            var removeList = new List<int>();

            var sections = new List<evnerix_project_level_section>();

            // Levels ordered by id stand for the depth of the tree; with no level there is nothing
            // to walk.
            var levels = _context.evnerix_project_level.Where(f => f.status == (int)RowState.Normal && f.projectid == projectid).OrderBy(f => f.id).ToList();

            if (!levels.Any())
            {
                return sections;
            }

            var sonsections = GetSonLevelSectionsByParentId(id, projectid, levels).ToList();
            if (!sonsections.Any())
            {
                return sections;
            }
            foreach (var item in sonsections)
            {
                // Already dropped as part of an ancestor's subtree, so it needs no test of its
                // own.
                if (removeList.Contains(item.id))
                {
                    continue;
                }

                // tempdeepids gathers the item and each section below it; these are what get
                // dropped if no NC machine is found.
                var tempdeepids = new List<int>() { item.id };

                var parentIds = new List<int>() { item.id };
                var sonNo = 1;
                // Descends layer by layer from the item to the bottom level. Levels with id below
                // the item's levelid only advance sonNo; once sonNo equals the level count the
                // walk stops. Example with levels 1, 2, 3: an item at levelid 1 descends twice and
                // ends on its level-3 sections, one at levelid 2 descends once, and one at levelid
                // 3 keeps parentIds as itself.
                foreach (var level in levels)
                {
                    if (item.levelid > level.id)
                    {
                        sonNo += 1;
                        continue;
                    }
                    //当最后一层怎么会出现不为空在调用此接口不然padsection接口会报错?
                    if (sonNo==levels.Count())
                    {
                        break;
                    }
                    var ids = parentIds;
                    // ids captures the current layer for the lambda; the next layer comes from
                    // sonsections, not the database, and once a layer is empty it stays empty.
                    parentIds = sonsections.Where(t => ids.Contains(t.parentid)).Select(t => t.id).ToList();
                    tempdeepids.AddRange(parentIds);
                    
                    sonNo+=1;
                }

                // Only the bottom-layer sections left in parentIds are checked for machines;
                // project is enforced by the machine query below.
                var machineIds = _context.evnerix_project_machine_attribution.Where(t => t.status == (int)RowState.Normal && parentIds.Contains(t.station))
                    .Select(t => t.machine).ToList();
                var machines = _context.evnerix_project_machine.Where(t => machineIds.Contains(t.id) && t.projectid == projectid && t.status == (int)RowState.Normal && t.category == (int)ModuleEnum.MachineCategory.NC);
                // No normal NC machine of the project under this subtree: drop the item and
                // everything gathered below it.
                if (!machines.Any())
                {
                    removeList.AddRange(tempdeepids);
                }
            }
            sections = sonsections.Where(t => !removeList.Contains(t.id)).ToList();
            return sections;
        }

        /// <summary>
        /// Normal NC machines of the project attributed to any of sectionIds, ordered by sorting
        /// then id, as a deferred query.
        /// </summary>
        public IEnumerable<int> GetNCMachineIdsBySectionIds(IEnumerable<int> sectionIds, int projectid, bool dashboarSlicedata = false)
        {

            if (dashboarSlicedata)
            {
                return _context.evnerix_project_machine_attribution.Join(_context.evnerix_project_machine, q => q.machine, m => m.id, (q, m) => new { q, m })
                .Where(h => h.m.projectid == projectid && h.q.status == (int)RowState.Normal && h.m.status == (int)RowState.Normal
                && sectionIds.Contains(h.q.station) && h.m.category == (int)ModuleEnum.MachineCategory.NC)
                .OrderBy(h => h.m.sorting).ThenBy(h => h.m.id).Select(h => h.q.machine);
            }

            return _context.evnerix_project_machine_attribution.Join(_context.evnerix_project_machine, q => q.machine, m => m.id, (q, m) => new { q, m })
                .Where(h => h.m.projectid == projectid && h.q.status == (int)RowState.Normal && h.m.status == (int)RowState.Normal
                && sectionIds.Contains(h.q.station) && h.m.category == (int)ModuleEnum.MachineCategory.NC)
                .OrderBy(h => h.m.sorting).ThenBy(h => h.m.id).Select(h => h.q.machine);
        }

        /// <summary>
        /// The values in sectionIds are compared with machine ids, so the result is those given ids
        /// that are normal NC machines of the project, reordered by sorting then id.
        /// </summary>
        public IEnumerable<int> GetOrderByNCMachineIds(IEnumerable<int> sectionIds, int projectid)
        {
            return _context.evnerix_project_machine.Where(m => m.projectid == projectid && m.status == (int)RowState.Normal
            && sectionIds.Contains(m.id) && m.category == (int)ModuleEnum.MachineCategory.NC)
                .OrderBy(m => m.sorting).ThenBy(m => m.id).Select(m => m.id);
        }


        /// <summary>
        /// Collects the section (when id &gt; 0 and it is normal in the project) and then its
        /// descendants layer by layer, one query per level, in top-down order. With id 0 the walk
        /// starts from the top-level sections. Layers are capped at the number of levels; after an
        /// empty layer parentIds keeps its old value and later passes add nothing.
        /// </summary>
        private IEnumerable<evnerix_project_level_section> GetSonLevelSectionsByParentId(int id, int projectid,
            IEnumerable<evnerix_project_level> levels)
        {
            var sections = new List<evnerix_project_level_section>();

            if (id > 0)
            {
                var sonsection = _context.evnerix_project_level_section
                .FirstOrDefault(t => t.id == id && t.projectid == projectid && t.status == (int)RowState.Normal);

                // An unknown id yields an empty list rather than the whole tree.
                if (sonsection == null)
                {
                    return sections;
                }
                sections.Add(sonsection);
            }

            var parentIds = new List<int>() { id };
            foreach (var level in levels)
            {
                var datas = _context.evnerix_project_level_section.Where(t => parentIds.Contains(t.parentid)
                        && t.projectid == projectid && t.status == (int)RowState.Normal).ToList();
                if (datas.Any())
                {
                    sections.AddRange(datas);
                    parentIds = datas.Select(t => t.id).ToList();
                }
            }

            return sections;
        }

        public string GetMachineLocationBySectionId(int sectionId, int projectId)
        {
            var machineLocations = GetLevelSectionTitles(sectionId, projectId);

            // Joins the root-to-section titles with dashes, such as "A-B-C"; empty when the
            // section is not found.
            return string.Join("-", machineLocations);
        }

        public string GetMachineLocationByMachineId(int machineId, int projectId)
        {
            // The machine's first normal attribution in any project gives its station; without one
            // the location is an empty string.
            var attribution = _context.evnerix_project_machine_attribution.FirstOrDefault(t => t.machine == machineId && t.status == (int)RowState.Normal);
            if (attribution == null)
            {
                return "";
            }
            var machineLocations = GetLevelSectionTitles(attribution.station, projectId);
            return string.Join("-", machineLocations);
        }

        /// <summary>
        /// Attributions form their own tree through parent; returns the normal descendants of
        /// parentId depth-first, with subtree queries run on enumeration.
        /// </summary>
        public IEnumerable<evnerix_project_machine_attribution> GetSonLevelMachineAttribution(int parentId, int projectid)
        {
            var sections = _context.evnerix_project_machine_attribution
                .Where(c => c.parent == parentId && c.projectid == projectid && c.status == (int)RowState.Normal);
            return sections.ToList().Concat(sections.ToList().SelectMany(t => GetSonLevelMachineAttribution(t.id, projectid)));
        }

        /// <summary>
        /// Upward counterpart: the attribution with this id followed by its ancestors through
        /// parent.
        /// </summary>
        public IEnumerable<evnerix_project_machine_attribution> GetParentLevelAttribution(int id, int projectid)
        {
            var sections = _context.evnerix_project_machine_attribution
                .Where(c => c.id == id && c.projectid == projectid && c.status == (int)RowState.Normal);
            return sections.ToList().Concat(sections.ToList().SelectMany(t => GetParentLevelAttribution(t.parent, projectid)));
        }

        public string GetUserNamesByMids(string mids, int projectId)
        {
            // mids is a comma list: a trailing comma is dropped and repeats removed, so "3,5,5,"
            // becomes 3 and 5. A null mids throws here.
            var ids = mids.TrimEnd(',').Split(',').Distinct().ToList();

            // Each user's mid is compared as a string, so entries with spaces or leading zeros
            // match nothing; names come back comma-joined, or empty when none match.
            var names = _context.evnerix_project_user.Where(q => ids.Contains(q.mid.ToString()) && q.status == (int)RowState.Normal && q.projectid == projectId).Select(m => m.name).ToList();
            if (names.Any())
            {
                return string.Join(",", names);
            }
            return string.Empty;
        }

        public int GetSectionByMachine(int id, int projectid)
        {
            var sectionId = 0;
            // Station of the machine's first normal attribution in the project, or 0 when it has
            // none.
            var attributes = _context.evnerix_project_machine_attribution.Where(q => q.machine == id && q.status == (int)RowState.Normal && q.projectid == projectid).FirstOrDefault();
            if (attributes != null)
            {
                sectionId = attributes.station;
            }
            return sectionId;
        }

        /// <summary>
        /// 切片生成会多车间重复取切片
        /// </summary>
        public IEnumerable<Middlelayer.Dapper.ResultData.CncSliceSate> GetsliceSates(IEnumerable<Middlelayer.Dapper.ResultData.CncSliceSate> sliceSates, int machineId, int projectid, DateTime start, DateTime end)
        {
            // An empty input returns null rather than an empty sequence.
            if (sliceSates.Any())
            {
                // Keeps this machine's slices that overlap the window: wholly inside, starting
                // before and ending inside, starting inside and ending after, or covering the
                // whole window. Example for 08:00–12:00: 07:00–09:00, 11:00–13:00 and 06:00–14:00
                // are kept, 07:00–08:00 is not. Slices are returned unclipped.
                return sliceSates.Where(q => q.MachineID == machineId && (q.StartTime >= start && q.EndTime <= end
                                                                              || (start > q.StartTime && start < q.EndTime && q.EndTime <= end)
                                                                              || (q.StartTime >= start && q.StartTime < end && q.EndTime > end)
                                                                              || (q.StartTime < start && q.EndTime > end))).ToList();
            }
            else return null;
        }
    }
}
