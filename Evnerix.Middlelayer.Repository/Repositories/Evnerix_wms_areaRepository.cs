/*
 * Reads an area hierarchy in which each area points to its parent through pid. It collects a
 * node's descendant ids level by level, lists active areas as tree nodes or only the active
 * leaves, and walks upward through parents recursively. GetParentAreaIds uses GetParentAreas to
 * gather the ancestor chain, then sorts it and removes duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class Evnerix_wms_areaRepository : ApiConfigRepositoryBase<evnerix_wms_area>, Isiger_wms_areaRepository
    {
        private readonly ApiConfigDbContext dbContext;
        public Evnerix_wms_areaRepository(ApiConfigDbContext context) : base(context)
        {
            dbContext = context;
        }

        /// <summary>
        /// 获取所有区域的ID
        /// </summary>
        /// <returns></returns>
        public List<int> GetAreaIDs(int pid = 0)
        {
            // Take pid 0, areas 1 and 2 under 0, and area 3 under 1. The rounds add [0], then
            // [1,2], then [3], and the loop stops, giving [0,1,2,3]. The start id is always in the
            // result, and status is not checked.
            List<int> ids = new List<int>() { pid };

            List<int> lstids = new List<int>();
            List<int> lst;
            while (true)
            {
                // Each round issues one query for the children of the whole current level.
                lst = dbContext.evnerix_wms_area.Where(f => ids.Contains(f.pid)).Select(f => f.id).ToList();
                lstids.AddRange(ids);
                if (lst.Count() == 0)
                {
                    break;
                }
                else
                {
                    ids.Clear();
                    ids.AddRange(lst.AsEnumerable());
                }
            }
            return lstids;
        }

        public IEnumerable<LevelSectionTree> GetAreaType(WMSEnum type)
        {
            List<LevelSectionTree> list = new List<LevelSectionTree>();
            // Every area with status 1 becomes an open node carrying its pid, so the caller can
            // rebuild the tree.
            var areas = GetList(f => f.status == 1);
            foreach (var area in areas)
            {
                list.Add(new LevelSectionTree { id = area.id, name = area.name, pid = area.pid, open = true });
            }
            return list;
        }

        /// <summary>
        /// 获取最后区域列表
        /// </summary>
        /// <returns></returns>
        public List<LevelSectionTree> GetLastArea()
        {
            List<LevelSectionTree> list = new List<LevelSectionTree>();
            var areas = GetList(f => f.status == 1).ToList();
            // An active area counts as a leaf when no active area names it as pid, so an area
            // whose children are all inactive is listed too.
            foreach (var area in areas.Where(a => !areas.Any(c => c.pid == a.id)))
            {
                list.Add(new LevelSectionTree { id = area.id, name = area.name, pid = area.pid, open = true });
            }
            return list;
        }

        public IEnumerable<int> GetParentAreaIds(int id)
        {
            var ids = new List<int>() { id };
            var areas = GetParentAreas(id);
            foreach (var area in areas.ToList())
            {
                ids.Add(area.id);
            }
            // The given id is kept even when no active area has it. Ids come back in ascending
            // order with repeats removed.
            return ids.OrderBy(q => q).Distinct().ToList();
        }

        public IEnumerable<evnerix_wms_area> GetParentAreas(int id)
        {
            var area = dbContext.evnerix_wms_area.Where(c => c.id == id && c.status == 1);

            // Recursion ends when the id matches no active area, so an inactive ancestor cuts the
            // chain there. Concat is lazy, so parent lookups run only when the result is
            // enumerated, which GetParentAreaIds does with ToList.
            return area.ToList().Concat(area.ToList().SelectMany(t => GetParentAreas(t.pid)));
        }

    }
}
