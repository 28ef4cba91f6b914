/*
 * Maintains a project's level tree, where each evnerix_project_level row points to its parent
 * through parentid, and builds level sections from imported rows. GetSonLevels flattens the tree
 * below a parent and feeds both GetLevelTitles and ImportSections. ImportSections validates each
 * row, then calls AddSection once per level, passing each returned id into the next call as the
 * parent, so an accepted row becomes a chain of sections from the top level to the bottom level.
 * GetProjectListsWithout lists active projects that have no active level yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <inheritdoc />
    class EvnerixProjectLevelRepository : ApiConfigRepositoryBase<evnerix_project_level>, IEvnerixProjectLevelRepository
    {
        private readonly ApiConfigDbContext _context;
        public EvnerixProjectLevelRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public IEnumerable<IdTitle> GetProjectListsWithout()
        {
            List<IdTitle> list = new List<IdTitle>();
            var projects = _context.evnerix_project.Where(q => q.status == 1);
            var levels = _context.evnerix_project_level.Where(q => q.status == 1);
            foreach (var evnerixProject in projects.ToList())
            {
                // levels is still a query, so this line runs one database lookup for each project.
                var exist = levels.FirstOrDefault(q => q.projectid == evnerixProject.id);
                if (exist == null)
                {
                    if (!list.Select(q => q.id).Contains(evnerixProject.id))
                    {
                        list.Add(new IdTitle
                        {
                            id = evnerixProject.id,
                            title = evnerixProject.title
                        });
                    }
                }
            }

            return list;
        }

        public int InsertAndGetId(string title, int parentid, int levelid, int projectid)
        {
            var entity = new evnerix_project_level()
            {
                projectid = projectid,
                levelid = levelid,
                parentid = parentid,
                title = title
            };
            _context.evnerix_project_level.Add(entity);
            // After a successful save, the generated key has been written back into entity.id; a
            // return of 0 signals that nothing was stored.
            if (_context.SaveChanges() > 0)
            {
                return entity.id;
            }

            return 0;
        }

        public IEnumerable<string> GetLevelTitles(int id, int projectid)
        {
            List<string> list = new List<string>();
            var effLevels = GetSonLevels(id, projectid);
            foreach (var level in effLevels.ToList().OrderBy(q=>q.id))
            {
                list.Add(level.title);
            }
            return list;
        }

        /// <summary>
        /// 创建一个班次信息
        /// </summary>
        private int AddSection(string title, int levelId, int projectid, int parentId, int lastLevelId)
        {
            // Sections above the deepest level are shared: an active section with the same title,
            // level, project and parent is reused. The deepest level always gets a new row.
            if (levelId != lastLevelId)
            {
                var exist =
                    _context.evnerix_project_level_section.FirstOrDefault(q =>
                        q.title == title && q.levelid == levelId && q.projectid == projectid && q.parentid == parentId && q.status == 1);
                if (exist != null)
                {
                    return exist.id;
                }
            }

            evnerix_project_level_section entity = new evnerix_project_level_section()
            {
                projectid = projectid,
                title = title,
                status = 1,
                levelid = levelId,
                parentid = parentId,
                dutymid = 0
            };
            _context.evnerix_project_level_section.Add(entity);
            // Saved at once so that entity.id is known and can become the next level's parentId.
            _context.SaveChanges();
            return entity.id;
        }

        public CommonImportResult ImportSections(IEnumerable<LevelSectionEntity> sections, int projectid)
        {
            List<string> result = new List<string>();
            // The counter is incremented before each row is handled, so the first row is reported
            // as 2.
            int rowNumber = 1;
            var effLevelIds = this.GetSonLevels(0, projectid).Select(m => m.id).Distinct().OrderBy(q => q).ToList();
            // Max throws InvalidOperationException when the project has no active levels.
            var lastLevelId = effLevelIds.Max();
            foreach (var sectionEntity in sections)
            {
                rowNumber++;
                if (effLevelIds.Count != sectionEntity.Levels.Count)
                {
                    result.Add($"{rowNumber},{(int)CommonResourceKey.LevelSection_EileHasNoEqualLevel}");
                    continue;
                }

                // Counts the rows whose titles are identical to this one, including the current
                // row, so every copy of a duplicated row is rejected.
                int count = sections.Where(q => string.Join(",", q.Levels) == string.Join(",", sectionEntity.Levels))
                    .Count();
                if (count > 1)
                {
                    result.Add($"{rowNumber},{(int)CommonResourceKey.LevelSection_RepeatLevelSection}");
                    continue;
                }
                int parentId = 0;
                // Titles are paired with levels by ascending level id. With ids [5,7,9] and titles
                // [A,B,C], A is found or added under parent 0, giving id a. B is then placed under
                // a, giving b, and C is added under b.
                for (int i = 0; i < effLevelIds.Count; i++)
                {
                    parentId = this.AddSection(sectionEntity.Levels[i], effLevelIds[i], projectid, parentId, lastLevelId);
                }
            }

            // Rows that passed were already saved. In this case the result carries 0 and
            // "row,code" entries joined by ";".
            if (result.Any())
            {
                return new CommonImportResult(0, string.Join(";", result));
            }
            return new CommonImportResult(1, "1");
        }

        private IEnumerable<evnerix_project_level> GetSonLevels(int parentid, int projectid)
        {
            var entities = _context.evnerix_project_level.Where(r =>
                r.parentid == parentid && r.projectid == projectid && r.status == 1);
            
            // Direct children come first, sorted by levelid, followed by each child's subtree in
            // query order; each call runs the query twice.
            return entities.OrderBy(q=>q.levelid).ToList().Concat(entities.ToList().SelectMany(t => GetSonLevels(t.id, projectid)));
        }
    }
}
