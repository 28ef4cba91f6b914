/*
 * Reads and imports a project's spare-part categories. Categories are stored as rows linked to a
 * parent by id, with 0 marking the top level, and only rows with status 1 count as active.
 * GetLevelSparepartTypes builds a flat list for tree display from GetSonSparepartTypes, which
 * walks the hierarchy recursively from parent 0. ImportSparepartType first rejects a batch whose
 * level-one title already exists. It then inserts each row's chain of levels through
 * AddSparepartType, which reuses or saves a category so its id can serve as the next level's
 * parent.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    class SparepartTypeRepository : TpmRepositoryBase<evnerix_project_sparepart_type>, ISparepartTypeRepository
    {
        private readonly ApiTpmDbContext _context;
        public SparepartTypeRepository(ApiTpmDbContext context) : base(context)
        {
            this._context = context;
        }

        /// <summary>
        /// 获取所有层级树
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SparepartTypeTree> GetLevelSparepartTypes(int projectid)
        {
            var result = new List<SparepartTypeTree>();
            // Starting at parent 0, this collects every active category of the project; the result
            // is flat, and parentage survives only in pid.
            var allTypes = GetSonSparepartTypes(0, projectid);

            foreach (var item in allTypes.ToList())
            {
                // name, label and title all carry the category title, and value repeats the id, so
                // any of these fields yields the same title or id.
                result.Add(new SparepartTypeTree()
                {
                    id = item.id,
                    name = item.title,
                    pid = item.parentid,
                    label = item.title,
                    value = item.id,
                    title = item.title
                });
            }

            return result;
        }

        /// <summary>
        /// 根据父节点以及项目ID获取所有子节点
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public IEnumerable<evnerix_project_sparepart_type> GetSonSparepartTypes(int parentId, int projectid)
        {
            // Filters to the active direct children of parentId within the project; each ToList
            // below runs this query against the database.
            var some = _context.evnerix_project_sparepart_type.Where(c => c.parentid == parentId && c.projectid == projectid && c.status == 1);

            // Order is all direct children first, then each child's subtree in turn: roots A and B
            // give A, B, then A's descendants, then B's. Recursion ends at a level with no
            // children.
            return some.ToList().Concat(some.ToList().SelectMany(t => GetSonSparepartTypes(t.id, projectid)));
        }

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public CommonImportResult ImportSparepartType(IEnumerable<SparepartTypeList> types, int projectId)
        {
            var failures = new List<string>();
            // The counter starts at 1 and is incremented before use, so the first item is reported
            // as 2.
            var indexMutiple = 1;
            foreach (var type in types)
            {
                indexMutiple++;
                // The level-one title is checked against active categories at any level of the
                // project, not only at the root.
                var have = _context.evnerix_project_sparepart_type.FirstOrDefault(q => q.title == type.LevelOneType && q.projectid == projectId && q.status == 1);
                if (have != null)
                {
                    failures.Add($"{indexMutiple},{9100037}");
                }

                // Because this check sits inside the loop, the import stops at the first
                // conflicting row and nothing is written.
                if (failures.Any())
                    return new CommonImportResult(0, string.Join(";", failures));
            }

            try
            {
                var data = types.ToList();
                for (int i = 0; i < data.Count; i++)
                {
                    var type = data[i];
                    //一类
                    var one = AddSparepartType(type.LevelOneType, 0, projectId);

                    // Levels nest, so a blank level ends the chain and any deeper levels after it
                    // are ignored.
                    if(!string.IsNullOrWhiteSpace(type.LevelTwoType))
                    {
                        //二级类目
                        var two = AddSparepartType(type.LevelTwoType, one, projectId);

                        if (!string.IsNullOrWhiteSpace(type.LevelThreeType))
                        {
                            var three = AddSparepartType(type.LevelThreeType, two, projectId);
                            if(!string.IsNullOrWhiteSpace(type.LevelThourType))
                            {
                                var four = AddSparepartType(type.LevelThourType, three, projectId);
                                if (!string.IsNullOrWhiteSpace(type.LevelFiveType))
                                {
                                    var five = AddSparepartType(type.LevelFiveType, four, projectId);
                                }
                            }
                        }
                    }
                    
                }

                // Each AddSparepartType call has already saved its insert, so rows written before
                // a failure stay stored; this call commits anything still pending.
                _context.SaveChanges();
            }
            catch
            {
                throw;
            }

            // Success is signalled by code 1 with the message "1".
            return new CommonImportResult(1, 1.ToString());

        }

        /// <summary>
        /// 新增类型
        /// </summary>
        /// <returns></returns>
        private int AddSparepartType(string title, int parentId, int projectId)
        {
            // Matches by title under the same parent within the project, so an existing
            // active category with the same title is reused only at that position.
            var ifExistLevelOneType = _context.evnerix_project_sparepart_type.FirstOrDefault(q => q.title == title && q.parentid == parentId && q.projectid == projectId && q.status == 1);

            if (ifExistLevelOneType == null)
            {
                //新增类型
                evnerix_project_sparepart_type type = new evnerix_project_sparepart_type
                {
                    title = title,
                    parentid = parentId,
                    projectid = projectId
                };

                _context.evnerix_project_sparepart_type.Add(type);
                // Saving here has the database assign the id, which the caller needs at once as
                // the parent of the next level.
                _context.SaveChanges();

                return type.id;
            }
            else
            {
                return ifExistLevelOneType.id;
            }
        }
    }
}
