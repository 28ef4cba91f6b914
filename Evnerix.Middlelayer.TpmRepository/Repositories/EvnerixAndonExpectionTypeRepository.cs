/*
 * Reads, walks and bulk-imports andon exception types for one project. GetTreeData takes the flat
 * rows from GetData and nests them by parent id, starting from rows whose parent is 0.
 * GetAllExpectionlevel walks downward from one id, querying the database one generation of
 * children at a time. ImportAndonExpection validates every imported row against the project's user
 * groups, processes and existing types that have a nonzero status. Any error rejects the whole
 * file, and only a fully valid file is added and saved with one SaveChanges call.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal partial class EvnerixAndonExpectionTypeRepository : TpmRepositoryBase<evnerix_andon_expection_type>, IEvnerixAndonExpectionTypeRepository
    {
        private readonly ApiTpmDbContext _context;
        public EvnerixAndonExpectionTypeRepository(ApiTpmDbContext context)
            : base(context)
        {
            _context = context;
        }



        public List<ResponseAndonExpection> GetTreeData(string name, int ProjectId)
        {
            // Asks GetData for page 1 with size 9999 and builds the tree from whatever that
            // returns.
            var Data = GetData(name, ProjectId, 1, 9999).Data.ToList();
            return GetTree(0, Data);
        }

        private List<ResponseAndonExpection> GetTree(int parent, List<ResponseAndonExpection> model)
        {
            List<ResponseAndonExpection> dt = new List<ResponseAndonExpection>();
            var parentFuncs = from f in model where f.parent.Equals(parent) select f;
            if (parentFuncs != null && parentFuncs.Any())
            {
                foreach (var func in parentFuncs)
                {
                    // Recursion on each row's id builds its subtree. The rows are changed in
                    // place, with value and label copied from id and title.
                    func.children = GetTree(func.id, model);
                    func.value = func.id;
                    func.label = func.title;
                    dt.Add(func);
                }
            }
            return dt;
        }

        public List<int> GetAllExpectionlevel(int id, int projectid)
        {
            List<int> levels = new List<int>();
            levels.Add(id);
            List<int> idlist = new List<int>();
            idlist.Add(id);
            List<evnerix_andon_expection_type> datas;

            // Each pass queries the children of the previous pass's ids and stops at the first
            // empty generation. For example, id 5 with children 7 and 8 and grandchild 9 gives [5,
            // 7, 8, 9].
            while (true)
            {
                datas = GetSonExpection(idlist,projectid);
                if (!datas.Any())
                {
                    break;
                }
                idlist = datas.Select(s => s.id).ToList();
                levels.AddRange(idlist);
            }
            return levels;
        }

        private List<evnerix_andon_expection_type> GetSonExpection(List<int> parent, int projectid)
        {
            // Translated to a database query limited to the project, nonzero status and any of the
            // given parent ids.
            return _context.evnerix_andon_expection_type.Where(f => f.projectid == projectid && f.status != 0 && parent.Contains(f.parent)).ToList();

        }

        public CommonImportResult ImportAndonExpection(IEnumerable<ImportAndonExpection> types, int projectId)
        {
            List<string> errorMsg = new List<string>();
            int n = 0;
            if (types.Any() == false)
            {
                // Each error is written as "row,code", with codes taken from CommonEnum and joined
                // with semicolons. Row 0 marks a whole-file error.
                errorMsg.Add(string.Format("{0},{1}", n++, (int)CommonEnum.异常类型为空));
                return new CommonImportResult(0, string.Join(";", errorMsg));
            }
            // Every row in one file must carry the same level.
            var lentypes = types.Select(s => s.level).Distinct().ToList();
            if (lentypes.Count > 1)
            {
                errorMsg.Add(string.Format("{0},{1}", n++, (int)CommonEnum.文件中存在多个异常类型));
                return new CommonImportResult(0, string.Join(";", errorMsg));
            }

            var level = types.First().level;
            // Only levels 0 to 3 are accepted.
            if (level < 0 || level > 3)
            {
                errorMsg.Add(string.Format("{0},{1}", n++, (int)CommonEnum.导入文件异常类型有误));
                return new CommonImportResult(0, string.Join(";", errorMsg));
            }

            var userlist = _context.evnerix_project_usergroup.Where(f => f.projectid == projectId && f.status != 0).ToList<evnerix_project_usergroup>();
            // Loads only existing types at or below the import level, so both the duplicate-name
            // and parent lookups search just those.
            var typelist = _context.evnerix_andon_expection_type.Where(f => f.projectid==projectId && f.status != 0 && f.level <= level).ToList();
            var processlist = _context.evnerix_andon_process.Where(f => f.projectid== projectId && f.status != 0).ToList();

            foreach (var item in types)
            {
                // The counter is raised before the checks, so rows are reported from 1.
                n++;
                // A name already used by a loaded type rejects the row.
                if (typelist.Any(f => f.name.Equals(item.name)))
                {
                    errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.导入异常类型存在相同数据));
                    continue;
                }

                if (!string.IsNullOrEmpty(item.parent_name) && !typelist.Any(f => f.name.Equals(item.parent_name)))
                {
                    errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.导入父类型异常类型不存在));
                    continue;
                }
                else
                {

                    if (level > 1)
                    {
                        var parents = typelist.FirstOrDefault(f => f.name.Equals(item.parent_name));
                        if (parents == null)
                        {
                            // A level 2 or 3 row must name an existing parent.
                            errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.导入父类型异常类型不存在));
                            continue;
                        }
                        // The parent must sit exactly one level above. For example, a parent at
                        // level 2 accepts only level 3 rows.
                        if ((parents.level + 1) != item.level)
                        {
                            errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.导入异常等级不正确));
                            continue;
                        }
                        // Processes and user groups are checked only for levels above 1, matched
                        // by process name and usergroup title.
                        if (!string.IsNullOrEmpty(item.process) && !processlist.Any(f => f.name.Equals(item.process)))
                        {
                            errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.导入工序异常工序不存在));
                            continue;
                        }
                        if (!string.IsNullOrEmpty(item.usergroup_name) && !userlist.Any(f => f.title.Equals(item.usergroup_name)))
                        {
                            errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.导入用户组不存在));
                            continue;
                        }
                        if (!string.IsNullOrEmpty(item.second_usergroup_name) && !userlist.Any(f => f.title.Equals(item.second_usergroup_name)))
                        {
                            errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.导入用户组不存在));
                            continue;
                        }
                    }

                    // Each row sharing a name with another row in the same file is reported, so
                    // two equal names give two errors.
                    if (types.Count(a=>a.name == item.name) > 1)
                    {
                        errorMsg.Add(string.Format("{0},{1}", n, (int)CommonEnum.相同的名字));
                    }
                }

            }
            // A single error anywhere stops the import before any row is added.
            if (errorMsg.Any())
            {
                
                return new CommonImportResult(0, string.Join(";", errorMsg));
            }
            foreach (var item in types)
            {

                #region

                // With no parent name the row is stored with parent 0, the value GetTree treats as
                // a root.
                int parent = 0;

                if (!string.IsNullOrEmpty(item.parent_name))
                {
                    // Validation already found this name among the loaded types, so First finds a
                    // match.
                    parent = typelist.First(f => f.name.Equals(item.parent_name)).id;
                }

                string process = string.Empty;

                // At levels 0 and 1 the process code stays empty and both user groups stay 0, even
                // if the file names them.
                if (!string.IsNullOrEmpty(item.process) && level > 1)
                {
                    process = processlist.First(f => f.name.Equals(item.process)).code;
                }

                int usergroup = 0;
                int second_usergroup = 0;
                if (!string.IsNullOrEmpty(item.usergroup_name) && level > 1)
                {
                    usergroup = userlist.First(f => f.title.Equals(item.usergroup_name)).id;
                }

                if (!string.IsNullOrEmpty(item.second_usergroup_name) && level > 1)
                {
                    second_usergroup = userlist.First(f => f.title.Equals(item.second_usergroup_name)).id;
                }

                // Imported types always get is_caloee 1 and is_passprocess 0, whatever the file
                // holds.
                var type = new evnerix_andon_expection_type()
                {
                    parent = parent,
                    errorlevel = item.errorlevel,
                    is_caloee = 1,
                    is_passprocess = 0,
                    name = item.name,
                    level = item.level,
                    process_code = process,
                    usergroup = usergroup,
                    second_usergroup = second_usergroup,
                    projectid = projectId,
                    status = (int)CommonEnum.正常
                };

                _context.evnerix_andon_expection_type.Add(type);
                #endregion
            }

            // One save writes every added row. A count of 0 or less returns the enum member's name
            // as the failure text, and success returns code 1 with message "1".
            int returnValue = _context.SaveChanges();
            if (returnValue <= 0)
            {
                return new CommonImportResult(0, CommonEnum.添加失败.ToString());
            }
            return new CommonImportResult(1, "1");
        }
    }
}
