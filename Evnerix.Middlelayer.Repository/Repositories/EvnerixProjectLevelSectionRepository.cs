/*
 * Reads and writes a project's tree of level sections, where each row points to its parent through
 * parentid. Some tree builders load every active section of a project once and recurse in memory
 * (GetSectionData, GetSectionChildren). Others recurse with database queries at each node
 * (GetSectionChildrenFromRotation, GetSectionFamilyList, GetSectionString). The line and station
 * lookups sort the project's active levels by descending id: index 0 feeds the station queries and
 * index 1 the line query. Inserts save each row at once so its generated id can be the parent of
 * the next row.
 */
namespace Evnerix.Middlelayer.Repository.Repositories
{
    using Evnerix.Middlelayer.Common.Helpers;
    using Evnerix.Middlelayer.Repository.Data;
    using Evnerix.Middlelayer.Repository.Entities;
    using Evnerix.Middlelayer.Repository.Entities.Paging;
    using Evnerix.Middlelayer.Repository.Repositories.Interface;
    using Evnerix.Middlelayer.Repository.Request;
    using Evnerix.Middlelayer.Repository.Response;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    /// <summary>
    /// Adds tree, path and level lookups over evnerix_project_level_section on top of the base
    /// repository, which gets the same context.
    /// </summary>
    internal class EvnerixProjectLevelSectionRepository : ApiConfigRepositoryBase<evnerix_project_level_section>, IEvnerixProjectLevelSectionRepository
    {
        /// <summary>
        /// Kept for direct queries in this class; the same instance is passed to the base
        /// constructor.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectLevelSectionRepository(ApiConfigDbContext context)
            : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 获得level对应section树
        /// </summary>
        public IEnumerable<LevelSectionTree> GetLevelSectionTree(int projectid, int canselected = 0)
        {
            // Only sections under parent 0 are returned, as a flat list with no children. Every
            // node is disabled when canselected is 0 and enabled for any other value.
            List<LevelSectionTree> data = new List<LevelSectionTree>();
            //获得所有root节点
            IEnumerable<evnerix_project_level_section> sons = GetSonLevelSections(0, projectid);
            foreach (evnerix_project_level_section parent in sons.ToList())
            {
                data.Add(new LevelSectionTree()
                {
                    id = parent.id,
                    name = parent.title,
                    title = parent.title,
                    pid = parent.parentid,
                    levelId = parent.levelid,
                    open = true,
                    disabled = canselected == 0
                });
            }
            return data;
        }

        /// <summary>
        /// Only entries with isNewParent "0" start a branch: each is saved under its pid, then
        /// AddSection walks the entries whose pid equals that entry's request id. Any exception
        /// returns false, but rows already written by earlier SaveChanges calls stay in the
        /// database.
        /// </summary>
        public bool AddLevelSections(List<AddProjectLevelSection> sections, int projectId)
        {
            try
            {
                foreach (AddProjectLevelSection section in sections)
                {
                    if (section.isNewParent == "0")
                    {
                        int newParentId = this.AddLevelSectionEntity(section.levelid, section.name, projectId, section.pid);
                        this.AddSection(newParentId, section.id, sections, projectId);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// levelId is the request-side id of the parent entry and is used only to find its children
        /// in the list; parentId is the database id just generated for it. Example: entry id 10
        /// saved as row 57, so entries with pid 10 are saved with parentid 57, and their own
        /// children follow recursively.
        /// </summary>
        private void AddSection(int parentId, int levelId, List<AddProjectLevelSection> sections, int projectId)
        {
            List<AddProjectLevelSection> childs = sections.Where(q => q.pid == levelId).ToList();
            if (childs.Any())
            {
                foreach (AddProjectLevelSection item in childs)
                {
                    int newItemId = this.AddLevelSectionEntity(item.levelid, item.name, projectId, parentId);
                    this.AddSection(newItemId, item.id, sections, projectId);
                }
            }
        }

        /// <summary>
        /// SaveChanges runs for each row so that entity.id holds the generated key on return, which
        /// callers use as the parentid of the next level down.
        /// </summary>
        private int AddLevelSectionEntity(int levelid, string name, int projectId, int parentid)
        {
            evnerix_project_level_section entity = new evnerix_project_level_section()
            {
                levelid = levelid,
                title = name,
                projectid = projectId,
                parentid = parentid,
            };
            _context.evnerix_project_level_section.Add(entity);
            _context.SaveChanges();
            return entity.id;
        }

        public IEnumerable<ResponseIdName> GetSectionIdNamesByLevel(int levelId, int parentId, int projectId)
        {
            // Level, active status and project are filtered in the database. The parent filter
            // below runs in memory and is skipped when parentId is 0 or negative.
            List<evnerix_project_level_section> levels = _context.evnerix_project_level_section.Where(t => t.levelid == levelId && t.status == 1 && t.projectid == projectId).ToList();
            if (parentId > 0)
            {
                levels = levels.Where(t => t.parentid == parentId).ToList();
            }
            return levels.Select(q => new ResponseIdName() { id = q.id, name = q.title });
        }

        /// <summary>
        /// 获取所有线信息
        /// </summary>
        /// <returns></returns>
        public IEnumerable<evnerix_project_level_section> GetAccLines(int projectId)
        {
            // Sorted by descending id, index 1 is the active level with the second highest id,
            // used as the line level. A project with fewer than two active levels gets an empty
            // list.
            List<evnerix_project_level> linelevel = _context.evnerix_project_level.Where(f => f.projectid == projectId && f.status == 1).OrderByDescending(o => o.id).ToList();
            if (!linelevel.Any() || linelevel.Count < 2)
                return new List<evnerix_project_level_section>() { };
            IQueryable<evnerix_project_level_section> accStation = _context.evnerix_project_level_section.Where(f => f.projectid == projectId && f.levelid == linelevel[1].id && f.status == 1);
            // Returned as an IQueryable, so the query runs only when the caller enumerates it, and
            // that must happen while the context is still alive.
            return accStation;
        }

        /// <summary>
        /// 获取所有站信息，不含下面的线
        /// </summary>
        /// <returns></returns>
        public IEnumerable<evnerix_project_level_section> GetAccStation(int projectId)
        {
            List<evnerix_project_level> linelevel = _context.evnerix_project_level.Where(f => f.projectid == projectId && f.status == 1).OrderByDescending(o => o.id).ToList();
            if (!linelevel.Any() || linelevel.Count < 2)
                return new List<evnerix_project_level_section>() { };
            // Index 0 is the active level with the highest id, used as the station level.
            IQueryable<evnerix_project_level_section> accStation = _context.evnerix_project_level_section.Where(f => f.projectid == projectId && f.levelid == linelevel[0].id && f.status == 1);
            return accStation;
        }

        /// <summary>
        /// 根据线获取所有站信息
        /// </summary>
        /// <returns></returns>
        public IEnumerable<evnerix_project_level_section> GetAccStationByline(int projectId, int line)
        {
            List<evnerix_project_level> linelevel = _context.evnerix_project_level.Where(f => f.projectid == projectId && f.status == 1).OrderByDescending(o => o.id).ToList();
            if (!linelevel.Any() || linelevel.Count < 2)
                return new List<evnerix_project_level_section>() { };
            // line is matched against parentid, so only stations whose parent is that line section
            // are returned.
            IQueryable<evnerix_project_level_section> accStationByline = _context.evnerix_project_level_section.Where(f => f.projectid == projectId && f.levelid == linelevel[0].id && f.parentid == line && f.status == 1);
            return accStationByline;
        }

        /// <summary>
        /// 获取所有线信息
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_level_section> Getline(int projectId, int line)
        {
            IEnumerable<evnerix_project_level_section> data = GetLevelSections(line, projectId);
            return data;
        }

        /// <summary>
        /// 根据站id获得线路id
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        public int GetlineId(int station, int projectId)
        {
            // Returns 0 when the project has fewer than two active levels, or when station is not
            // an active section on the station level. Otherwise it returns the station's parentid.
            List<evnerix_project_level> linelevel = _context.evnerix_project_level.Where(f => f.projectid == projectId && f.status == 1).OrderByDescending(o => o.id).ToList();
            if (!linelevel.Any() || linelevel.Count < 2)
                return 0;
            evnerix_project_level_section accStationByline = _context.evnerix_project_level_section.Where(f => f.projectid == projectId && f.levelid == linelevel[0].id && f.id == station && f.status == 1).FirstOrDefault();
            if (accStationByline == null)
                return 0;
            return accStationByline.parentid;
        }

        /// <summary>
        /// 获得部位信息
        /// </summary>
        /// <returns></returns>
        public List<LevelSectionTree> GetSectionData(int pid, int parentid)
        {
            // Loads all active sections of project pid into memory once, so GetChildren can
            // recurse without further queries.
            List<evnerix_project_level_section> sectionDatas = _context.evnerix_project_level_section.Where(f => f.status == 1 && f.projectid.Equals(pid)).ToList();
            return GetChildren(parentid, sectionDatas);
        }

        /// <summary>
        /// Makes a node for each entry of sectionDatas whose parentid equals parentid, maps it with
        /// Mapper and attaches its own subtree. A parent without children yields null rather than
        /// an empty list, so leaves carry children = null.
        /// </summary>
        private List<LevelSectionTree> GetChildren(int parentid, List<evnerix_project_level_section> sectionDatas)
        {
            List<LevelSectionTree> trees = new List<LevelSectionTree>();

            //获得父级级下的子级
            IEnumerable<evnerix_project_level_section> childrens = sectionDatas.Where(f => f.parentid.Equals(parentid));
            //如果没有下级直接返回
            if (!childrens.Any())
            {
                return null;
            }
            //循环子节点添加node
            foreach (evnerix_project_level_section son in childrens.ToList())
            {
                LevelSectionTree tree = new LevelSectionTree();
                tree = Mapper<evnerix_project_level_section, LevelSectionTree>.Map(son);
                tree.children = GetChildren(son.id, sectionDatas);
                trees.Add(tree);
            }

            return trees;
        }

        /// <summary>
        /// 获得部位路径
        /// </summary>
        public string GetSectionString(int pid, int sectionid)
        {
            // Walks up through parentid, one query per level, until no active section matches.
            // Example: section 5 "Platform" under 3 "Station A" under 0, with no section 0, gives
            // null + "->Station A" + "->Platform" = "->Station A->Platform", because concatenating
            // null adds nothing. The result is null only when sectionid itself is not found.
            evnerix_project_level_section sectiondata = _context.evnerix_project_level_section.FirstOrDefault(f => f.projectid.Equals(pid) && f.status == 1 && f.id.Equals(sectionid));

            if (sectiondata == null)
            {
                return null;
            }

            return GetSectionString(pid, sectiondata.parentid) + "->" + sectiondata.title;
        }

        /// <summary>
        /// 获得部位路径
        /// </summary>
        public string GetSectionStringByMid(int pid, int machineid)
        {
            // The attribution is looked up by machine id alone, without the project filter, and
            // its station is where the path starts.
            evnerix_project_machine_attribution mcdata = _context.evnerix_project_machine_attribution.FirstOrDefault(f => f.status == 1 && f.machine.Equals(machineid));

            if (mcdata == null)
            {
                return null;
            }
            // A missing machine title falls back to an empty string, so the result then ends with
            // "->".
            string mctitle = _context.evnerix_project_machine.Where(f => f.projectid.Equals(pid) && f.status == 1 && f.id.Equals(machineid)).Select(s => s.title).FirstOrDefault() ?? "";

            // If the station is not found, GetSectionString returns null, and the result is just
            // "->" plus the machine title.
            return GetSectionString(pid, mcdata.station) + "->" + mctitle;
        }

        /// <summary>
        /// 添加部位
        /// 更新部位
        /// </summary>
        /// <param name="levelSection"></param>
        /// <returns></returns>
        public int AddLevelSection(evnerix_project_level_section levelSection)
        {
            // Only parentid, levelid, projectid and title are copied from the input. status is
            // forced to 1 and dutymid to 0 whatever the input holds.
            evnerix_project_level_section sectiondata = new evnerix_project_level_section()
            {
                parentid = levelSection.parentid,
                dutymid = 0,
                levelid = levelSection.levelid,
                projectid = levelSection.projectid,
                status = 1,
                title = levelSection.title,
            };
            _context.evnerix_project_level_section.Add(sectiondata);
            // Returns the generated id when a row was written, otherwise 0.
            if (_context.SaveChanges() > 0)
            {
                return sectiondata.id;
            }
            return 0;
        }

        /// <summary>
        /// 获得整条结构树
        /// </summary>
        /// <returns></returns>
        public List<evnerix_project_level_section> getAllTreeData(int pid)
        {
            List<evnerix_project_level_section> alltreedata = _context.evnerix_project_level_section.Where(f => f.status == 1 && f.projectid == pid).ToList();
            return alltreedata;
        }

        /// <summary>
        /// 查找层级孩子
        /// </summary>
        /// <returns></returns>
        public List<ResponseGetSectionTree> GetSectionChildren(List<evnerix_project_level_section> alltreedata, int parentid, int pid, int maxlevelId)
        {
            // Recurses over the in-memory alltreedata, and leaves get an empty children list.
            // levelid is set to maxlevelId only for nodes on that level and to 0 elsewhere: with
            // maxlevelId 8, a level-8 node gets 8 and a level-7 node gets 0.
            List<ResponseGetSectionTree> res = new List<ResponseGetSectionTree>();

            //获得父级级下的子级
            IEnumerable<evnerix_project_level_section> childrens = alltreedata.Where(f => f.parentid == parentid);
            //如果没有下级直接返回
            if (!childrens.Any())
            {
                return res;
            }

            foreach (evnerix_project_level_section son in childrens.ToList())
            {
                res.Add(new ResponseGetSectionTree()
                {
                    @checked = false,
                    label = son.title,
                    value = son.id,
                    levelid = son.levelid == maxlevelId ? maxlevelId : 0,
                    children = GetSectionChildren(alltreedata, son.id, pid, maxlevelId)
                });
            }
            return res;
        }

        /// <summary>
        /// 查找层级孩子
        /// </summary>
        /// <returns></returns>
        public List<ResponseGetSectionTree> GetSectionChildrenFromRotation(string condition, string acc_text_value, int right_article_num, double right_foot_online, double right_foot_offline, int parentid, int pid, int maxlevelId)
        {
            // Unlike GetSectionChildren, every call queries the database, once for Any and again
            // for ToList.
            List<ResponseGetSectionTree> res = new List<ResponseGetSectionTree>();

            //获得父级级下的子级
            IQueryable<evnerix_project_level_section> childrens = _context.evnerix_project_level_section.Where(f => f.parentid.Equals(parentid) && f.status == 1 && f.projectid.Equals(pid));
            //如果没有下级直接返回
            if (!childrens.Any())
            {
                return res;
            }
            foreach (evnerix_project_level_section son in childrens.ToList())
            {
                // condition is compared with the id as text, so only the node with exactly that id
                // (e.g. "42" for id 42) is checked and carries acc_text_value and the right_*
                // values. Recursion continues below every node either way.
                if (condition == son.id.ToString())
                {
                    res.Add(new ResponseGetSectionTree()
                    {
                        @checked = true,
                        label = son.title,
                        value = son.id,
                        levelid = son.levelid == maxlevelId ? maxlevelId : 0,
                        acc_text_value = acc_text_value,
                        right_article_num = right_article_num,
                        right_foot_online = right_foot_online,
                        right_foot_offline = right_foot_offline,
                        children = GetSectionChildrenFromRotation(condition, acc_text_value, right_article_num, right_foot_online, right_foot_offline, son.id, pid, maxlevelId)
                    });
                }
                else
                {
                    res.Add(new ResponseGetSectionTree()
                    {
                        @checked = false,
                        label = son.title,
                        value = son.id,
                        levelid = son.levelid == maxlevelId ? maxlevelId : 0,
                        children = GetSectionChildrenFromRotation(condition, acc_text_value, right_article_num, right_foot_online, right_foot_offline, son.id, pid, maxlevelId)
                    });
                }
            }
            return res;
        }

        /// <summary>
        /// 递归查找当前层级下的所有子孙节点
        /// </summary>
        /// <returns></returns>
        public List<evnerix_project_level_section> GetSectionFamilyList(int id, int pid)
        {
            // Collects descendants depth-first, so each child is followed by all of its own
            // descendants before the next sibling. The section id itself is not included, and each
            // visited node costs one query.
            List<evnerix_project_level_section> sectionIdList = new List<evnerix_project_level_section>();

            List<evnerix_project_level_section> levelSectionDatas = _context.evnerix_project_level_section.Where(f => f.parentid.Equals(id) && f.status == 1 && f.projectid.Equals(pid)).ToList();

            if (!levelSectionDatas.Any())
            {
                return sectionIdList;
            }
            foreach (evnerix_project_level_section levelSectionData in levelSectionDatas)
            {
                sectionIdList.Add(levelSectionData);
                sectionIdList.AddRange(GetSectionFamilyList(levelSectionData.id, pid));
            }

            return sectionIdList;
        }

        //剔除首个标题排序符
        public int ConvetTitle(string strTile)
        {
            //遍历每一个字符
            for (int i = 0; i < strTile.Length; i++)
            {
                //获取每一个字符
                string tempStr = strTile[i].ToString();
                //判断 它能否被整数方式解析
                int res;
                // Returns the index of the first character that parses as an integer, e.g. "A3
                // Platform" gives 1.
                if (int.TryParse(tempStr, out res))//如果可以
                {
                    //返回当前获取索引
                    return i;
                }
            }
            // 0 is returned both when no character parses and when the first one does, so "1A" and
            // "AB" both give 0. A null strTile throws on Length.
            return 0;
        }
    }
}
