/*
 * Builds nested tree nodes for a project's level sections and the machine attribution entries
 * filed under them, and imports spreadsheet rows as new machine attributions. Section trees
 * recurse by parent id. Where a section has no active sub-sections, the recursion switches to the
 * attribution tree for the station with that section's id, starting at entries with parent 0. Some
 * tree builders work on lists loaded up front, while others query the context again at every node.
 * The import checks every row first and writes nothing unless all rows pass, then inserts the
 * whole batch with one SaveChanges call.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Extensions;



namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixProjectMachineAttributionRepository : ApiConfigRepositoryBase<evnerix_project_machine_attribution>, IEvnerixProjectMachineAttributionRepository
    {
        /// <summary>
        /// The same context instance serves queries on the level, level section, machine and spare
        /// part tables as well as the import's insert.
        /// </summary>
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectMachineAttributionRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Builds the section tree below parentid from the given in-memory sections. When parentid
        /// has no child sections, it returns the attribution tree for station parentid instead, so
        /// a leaf section's children are its attribution entries. An attribution above 0 limits the
        /// attribution nodes to that stored value.
        /// </summary>
        public List<ResponseGetSectionTree> GetSectionChildren(int pid, int parentid, List<evnerix_project_level_section> sections, int lastLevel,
            List<evnerix_project_machine_attribution> attrs, int attribution = 0)
        {
            var result = new List<ResponseGetSectionTree>();

            var childrens = sections.Where(f => f.parentid.Equals(parentid));
            if (!childrens.Any())
            {
                // Parent 0 selects the root attribution entries, and parentid is passed on as the
                // station id.
                return GetAttributionTreeData(pid, 0, parentid, attrs, attribution);
            }

            foreach (var item in childrens.ToList())
            {
                var data = new ResponseGetSectionTree
                {
                    disabled = true,
                    expand = true,
                    label = item.title,
                    value = item.id,
                    levelid = item.levelid
                };
                var sonexist = sections.Any(f => f.parentid.Equals(item.id));

                // A section with no sub-sections is marked attrubution 1 only if its levelid
                // equals lastLevel. For example, with lastLevel 3 a leaf at level 3 gets 1, while
                // a leaf at level 2 keeps the default.
                if (!sonexist)
                {
                    if (data.levelid.Equals(lastLevel))
                    {
                        data.attrubution = 1;
                    }
                }
                var children = GetSectionChildren(pid, item.id, sections, lastLevel, attrs, attribution);
                // children stays unset when the recursion finds neither sub-sections nor
                // attributions, whereas GetSectionTreeData assigns the list even when it is empty.
                if (children.Any())
                {
                    data.children = children;
                }
                result.Add(data);
            }

            return result;
        }

        /// <summary>
        /// Recursively builds attribution nodes from the in-memory list for one station, starting
        /// at entries whose parent equals parentid. Each node's attrubution is the stored
        /// attribution plus one, so a stored 1 becomes 2.
        /// </summary>
        private List<ResponseGetSectionTree> GetAttributionTreeData(int pid, int parentid, int station,
            List<evnerix_project_machine_attribution> attrs, int attribution = 0)
        {
            var result = new List<ResponseGetSectionTree>();

            var childrens = attrs.Where(f => f.parent.Equals(parentid) && f.station.Equals(station));

            // The filter is applied again at every depth, so with attribution above 0 a child
            // holding another value is dropped together with its whole subtree.
            if (attribution > 0)
            {
                childrens = childrens.Where(t => t.attribution == attribution);
            }


            if (!childrens.Any())
            {
                return result;
            }

            foreach (var item in childrens.ToList())
            {
                result.Add(new ResponseGetSectionTree
                {
                    disabled = false,
                    expand = false,
                    label = item.name,
                    value = item.id,
                    attrubution = item.attribution + 1,
                    children = GetAttributionTreeData(pid, item.id, station, attrs, attribution)
                });
            }


            return result;
        }

        /// <summary>
        /// Builds a tree of active attribution entries in project pid whose station is in stations.
        /// The database is queried anew for each node visited, once for Any and once for ToList.
        /// Node value is the machine id, not the attribution id.
        /// </summary>
        public List<ResponseGetSectionTree> GetAttributionTreeDataBySection(int pid, int parentid, List<int> stations, bool isShowSparepart = false)
        {
            var result = new List<ResponseGetSectionTree>();
            Expression<Func<evnerix_project_machine_attribution, bool>> wherelmabda = f => f.parent.Equals(parentid)
                                                                                     && f.projectid.Equals(pid)
                                                                                     && f.status == 1
                                                                                     && stations.Contains(f.station);
            Expression<Func<evnerix_project_machine_attribution, bool>> whereShowsparepart = f => true;
            if (!isShowSparepart)
            {
                // Without the spare-part flag, entries with attribution 4 or higher are excluded;
                // the recursive call below passes the flag on, so deeper levels use the same rule.
                whereShowsparepart = f => f.attribution < 4;
            }
            // Both predicates are joined with the And extension, so the spare-part rule is part of
            // the same query.
            var childrens = _context.evnerix_project_machine_attribution.Where(wherelmabda.And(whereShowsparepart));


            if (!childrens.Any())
            {
                return result;
            }

            foreach (var item in childrens.ToList())
            {
                result.Add(new ResponseGetSectionTree
                {
                    label = item.name,
                    value = item.machine,
                    children = GetAttributionTreeDataBySection(pid, item.id, stations, isShowSparepart)
                });
            }


            return result;
        }

        //导入数据
        public CommonImportResult ImportData(IEnumerable<LevelSectionEntity> levelmachine, int projectId, int userId)
        {
            // Each row is checked against the project's levels, sections and machines, and errors
            // are collected as "rowNumber,message" with rows counted from 1. Any error returns
            // code 0 with the messages joined by ";" and nothing is saved. Otherwise all new
            // attributions are saved together and the result is code 1 with message "1".
            var errinfolist = new List<string>();

            var sonLevels = GetSonLevels(0, projectId);
            // levelslist holds every level id in the project's level hierarchy, distinct and
            // sorted ascending by id. Its count is the minimum number of cells a row needs, and
            // row cell i is paired with levelslist[i].
            var levelslist = sonLevels.Select(m => m.id).Distinct().OrderBy(q => q).ToList();

            //有效的层级
            if (!levelslist.Any())
            {
                errinfolist.Add(EnumHelper.GetEnumDesc(ConfigEnum.Tip_2010008));
                return new CommonImportResult(0, string.Join(";", errinfolist));
            }
            var levelcount = levelslist.Count;
            var list = new List<evnerix_project_machine_attribution>();
            var index = 0;

            foreach (var item in levelmachine)
            {
                index++;
                // A short row is reported and skipped. For example, with 3 levels a row of 2 cells
                // fails here.
                if (item.Levels.Count() < levelcount)
                {

                    errinfolist.Add($"{index},{EnumHelper.GetEnumDesc(ConfigEnum.Tip_2010008)}");
                    continue;
                }

                var levelParent = 0; //层级父级id
                var levelSectionParentTxt = string.Empty; //层级标段父级txt

                var levelId = 0; //层级id
                var levelTxt = string.Empty; //层级分站
                var machineCode = string.Empty; //设备

                #region 检测数据

                // After this loop, levelTxt and levelId hold the last level's values, and
                // levelParent and levelSectionParentTxt hold those of the level before it. With
                // one level, the parent values keep their starting values of 0 and string.Empty.
                for (var i = 0; i < levelslist.Count(); i++)
                {
                    levelTxt = item.Levels[i];
                    levelId = levelslist[i];

                    //检测层级
                    var levelModel = _context.evnerix_project_level_section.FirstOrDefault(f => f.projectid == projectId && f.title == levelTxt);
                    if (levelModel == null)
                    {
                        errinfolist.Add($"{index},{levelTxt}");
                        // This continue moves to the next level of the same row, not to the next
                        // row. The recorded error still prevents the whole import from being
                        // saved.
                        continue;
                    }

                    //有效的level
                    if (i != 0)
                    {
                        levelParent = levelslist[i - 1];
                        levelSectionParentTxt = item.Levels[i - 1];
                    }

                }

                // The station is resolved in two steps, parent section first and then the child
                // under it, so equal titles under different parents are told apart. With a single
                // level there is no parent and the station is a root section.
                var levelSectionParent = _context.evnerix_project_level_section.FirstOrDefault(f =>
                     f.projectid == projectId && f.levelid == levelParent && f.title == levelSectionParentTxt);

                // A missing parent section counts as an error only when a parent level exists.
                if (levelSectionParent == null && levelParent != 0)
                {
                    errinfolist.Add($"{index},{levelSectionParentTxt}-{EnumHelper.GetEnumDesc(ConfigEnum.Tip_2010008)}");
                    continue;
                }

                var levelSection = _context.evnerix_project_level_section.FirstOrDefault(f =>
                     f.projectid == projectId && f.parentid == (levelSectionParent == null ? 0 : levelSectionParent.id) && f.levelid == levelId &&
                     f.title == levelTxt);

                if (levelSection == null)
                {
                    errinfolist.Add($"{index},{levelSectionParentTxt}-{levelTxt}-{EnumHelper.GetEnumDesc(ConfigEnum.Tip_2010008)}");
                    continue;
                }
                // The machine code is read from the row's last cell.
                machineCode = item.Levels[item.Levels.Count - 1];

                var machineObj = _context.evnerix_project_machine.FirstOrDefault(f =>
                    f.projectid == projectId && f.code == machineCode && f.status == 1);
                if (machineObj == null)
                {
                    errinfolist.Add($"{index},{EnumHelper.GetEnumDesc(ConfigEnum.Tip_2010011)}");
                    continue;
                }

                var machinemodel = _context.evnerix_project_machine_attribution.FirstOrDefault(f =>
                    f.projectid ==
                    projectId && f.machine == machineObj.id && f.station == levelSection.id && f.status == 1);
                // Duplicates are checked both against active rows in the database and against rows
                // already accepted from this import, so one machine cannot be attached twice to
                // the same station, even within a single file.
                if (machinemodel != null || list.Any(a => a.machine == machineObj.id && a.station == levelSection.id))
                {
                    errinfolist.Add($"{index},{EnumHelper.GetEnumDesc(ConfigEnum.Tip_2010009)}");
                    continue;
                }

                #endregion


                // New entries are stored with attribution 1 and no parent assigned here. Their
                // name is the machine title followed by the code in brackets, for example
                // "Pump(P-01)".
                list.Add(new evnerix_project_machine_attribution()
                {
                    projectid = projectId,
                    attribution = 1,
                    station = levelSection.id,
                    machine = machineObj.id,
                    createtime = UnixTimeHelper.GetNow(),
                    creator = userId,
                    sparepart_id = 0,
                    status = 1,
                    name = machineObj.title + "(" + machineCode + ")"
                });
            };

            // Saving is all or nothing: a single failing row blocks every other row in the import.
            if (errinfolist.Any())
            {
                return new CommonImportResult(0, string.Join(";", errinfolist));
            }

            try
            {
                // All accepted rows are inserted in one SaveChanges call, and any exception
                // reaches the caller unchanged.
                _context.evnerix_project_machine_attribution.AddRange(list);
                _context.SaveChanges();

                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }
        }


        public List<evnerix_project_sparepart_ex> Getsparepart(int projectid)
        {
            // Keeps only the project's active spare parts that are flagged as substitutes.
            var data = _context.evnerix_project_sparepart.Where(c => c.projectid == projectid && c.status == 1 && c.is_substitute == 1);
            return data.ToList();
        }


        /// <summary>
        /// Loads the project's sections, attributions and machines with a status other than 0 in
        /// three untracked queries, then builds the tree in memory. machineLevel is a
        /// comma-separated list such as "1,3". It keeps only machines whose machinelevel text
        /// equals one of the items, and attributions of other machines then drop out of the tree.
        /// </summary>
        public List<ResponseGetSectionTree> GetSectionTreeChildrens(int pid, int parentid, int attribution = 0, string machineLevel = "")
        {
            var sections = _context.evnerix_project_level_section.Where(f => f.projectid == pid && f.status != 0).AsNoTracking().ToList();

            var attributions = _context.evnerix_project_machine_attribution.Where(f => f.projectid == pid && f.status != 0).AsNoTracking().ToList();

            var machines = _context.evnerix_project_machine.Where(f => f.projectid == pid && f.status != 0).AsNoTracking().ToList();

            if (!string.IsNullOrEmpty(machineLevel))
            {
                var machineLevelList = machineLevel.Split(',').ToList();
                machines = machines.Where(f => machineLevelList.Contains(f.machinelevel.ToStr())).ToList();
            }

            return GetSectionTreeData(sections, attributions, machines, parentid, attribution);
        }

        /// <summary>
        /// Queries the context at every node. Node value is the machine id when filtering for
        /// attribution 1 and the attribution id otherwise, and attrubution is the stored value plus
        /// one.
        /// </summary>
        private List<ResponseGetSectionTree> GetMachineAttributionTreeData(int pid, int parentid, int station,
            int attribution = 0)
        {
            var result = new List<ResponseGetSectionTree>();

            var childrens = _context.evnerix_project_machine_attribution.Where(f =>
                f.parent.Equals(parentid) && f.projectid.Equals(pid) && f.status == 1 && f.station.Equals(station));

            if (attribution > 0)
            {
                childrens = childrens.Where(t => t.attribution == attribution);
            }


            if (!childrens.Any())
            {
                return result;
            }

            foreach (var item in childrens.ToList())
            {
                result.Add(new ResponseGetSectionTree
                {
                    disabled = false,
                    expand = false,
                    label = item.name,
                    value = attribution == 1 ? item.machine : item.id,
                    attrubution = item.attribution + 1,
                    children = GetMachineAttributionTreeData(pid, item.id, station, attribution)
                });
            }


            return result;
        }

        /// <summary>
        /// Does the same on a preloaded list, so there is no query per node. The status 1 check is
        /// repeated here because callers' lists may also hold other non-zero statuses.
        /// </summary>
        private List<ResponseGetSectionTree> GetMachineAttributionTreeData(List<evnerix_project_machine_attribution> list,
            int parentid, int station, int attribution = 0)
        {
            var result = new List<ResponseGetSectionTree>();

            var childrens = list.Where(f => f.parent == parentid && f.status == 1 && f.station == station);

            if (attribution > 0)
            {
                childrens = childrens.Where(t => t.attribution == attribution);
            }

            if (!childrens.Any())
            {
                return result;
            }

            foreach (var item in childrens.ToList())
            {
                result.Add(new ResponseGetSectionTree
                {
                    disabled = false,
                    expand = false,
                    label = item.name,
                    value = attribution == 1 ? item.machine : item.id,
                    attrubution = item.attribution + 1,
                    children = GetMachineAttributionTreeData(list, item.id, station, attribution)
                });
            }


            return result;
        }

        /// <summary>
        /// Like the list overload, but it also skips entries whose machine is missing from
        /// machineList, which drops their subtrees as well. Each node also carries the machine id
        /// and that machine's machinelevel.
        /// </summary>
        private List<ResponseGetSectionTree> GetMachineAttributionTreeData(
            List<evnerix_project_machine_attribution> list, List<evnerix_project_machine> machineList, int parentid, int station, int attribution = 0)
        {
            var result = new List<ResponseGetSectionTree>();

            var childrens = list.Where(f => f.parent == parentid && f.status == 1 && f.station == station);

            if (attribution > 0)
            {
                childrens = childrens.Where(t => t.attribution == attribution);
            }

            if (!childrens.Any())
            {
                return result;
            }

            foreach (var item in childrens.ToList())
            {
                if (!machineList.Any(f=>f.id==item.machine))
                {
                    continue;
                }

                result.Add(new ResponseGetSectionTree
                {
                    disabled = false,
                    expand = false,
                    label = item.name,
                    value = attribution == 1 ? item.machine : item.id,
                    attrubution = item.attribution + 1,
                    children = GetMachineAttributionTreeData(list, machineList, item.id, station, attribution),
                    machinelevel = machineList.FirstOrDefault(f => f.id == item.machine)?.machinelevel ?? 0,
                    machineid = item.machine
                });
            }


            return result;
        }

        /// <summary>
        /// Builds the section tree from preloaded lists, using only sections with status 1. When
        /// parentid has no such child sections, it returns the attribution nodes for station
        /// parentid, starting at parent 0. For example, a leaf section with id 12 gets the root
        /// attributions of station 12 as its children.
        /// </summary>
        public List<ResponseGetSectionTree> GetSectionTreeData(List<evnerix_project_level_section> sectionList, List<evnerix_project_machine_attribution> attributionList, List<evnerix_project_machine> machineList, int parentid, int attribution = 0)
        {
            var result = new List<ResponseGetSectionTree>();

            var childrens = sectionList.Where(f => f.parentid == parentid && f.status == 1);
            if (!childrens.Any())
            {
                return GetMachineAttributionTreeData(attributionList, machineList, 0, parentid, attribution);
            }

            foreach (var item in childrens.ToList())
            {
                var data = new ResponseGetSectionTree
                {
                    disabled = true,
                    expand = true,
                    label = item.title,
                    value = item.id,
                    levelid = item.levelid
                };

                var sonexist = sectionList.Any(f => f.parentid == item.id && f.status == 1);

                if (!sonexist)
                {
                    // maxLevel is the highest levelid among all active sections, computed again
                    // for each leaf, and only leaves at that deepest level get attrubution 1. Max
                    // never sees an empty sequence here, because the current item itself has
                    // status 1.
                    var maxLevel = sectionList.Where(f => f.status == 1).Max(m => m.levelid);
                    if (data.levelid == maxLevel)
                    {
                        data.attrubution = 1;
                    }
                }
                // children is always assigned, even as an empty list.
                data.children = GetSectionTreeData(sectionList, attributionList, machineList, item.id, attribution);
                result.Add(data);
            }

            return result;
        }


        /// <summary>
        /// Returns the project's active levels under parentid, ordered by levelid, followed by each
        /// of their descendants in turn. For example, A with child B and B with child C gives A, B,
        /// C. The query data runs twice per call, and each child level adds another recursive round
        /// of queries.
        /// </summary>
        private IEnumerable<evnerix_project_level> GetSonLevels(int parentid, int projectid)
        {
            var data = _context.evnerix_project_level.Where(c => c.parentid == parentid && c.projectid == projectid && c.status == 1);
            return data.OrderBy(q => q.levelid).ToList().Concat(data.ToList().SelectMany(t => GetSonLevels(t.id, projectid)));
        }





    }
}
