/*
 * Reads and writes material types, stored as a per-project tree where each active row (status 1)
 * points at its parent through parentid and top-level rows use parentid 0. Reads walk the tree
 * with a recursive child lookup. They label top-level rows with a translated all-materials text
 * chosen from the project language, and resolve each row's parent name with a left join. Paging,
 * export and id lookups share that walk to limit results to a subtree. Writes go through the same
 * context that is handed to the base repository, with SaveChanges called after each change.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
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
    /// 库房类型
    /// </summary>
    internal class EvnerixTrMetrialTypeRepository : ApiConfigRepositoryBase<evnerix_tr_material_type>,  IEvnerixTrMaterialTypeRepository
    {
        /// <summary>
        /// The same context that is given to the base repository, kept here for direct access to
        /// the material type set.
        /// </summary>
        private readonly ApiConfigDbContext metrialTypeContext;
        public EvnerixTrMetrialTypeRepository(ApiConfigDbContext context)
            : base(context)
        {
            metrialTypeContext = context;
        }

        /// <summary>
        /// 获取所有子类型
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        private IEnumerable<evnerix_tr_material_type> GetSonMaterialTypes(int parentId,int projectid)
        {
            // Only active rows of the given project are followed, so a subtree under an inactive
            // row is never reached.
            var data = metrialTypeContext.evnerix_tr_material_type.Where(c => c.parentid == parentId && c.projectId == projectid&& c.status == 1);
            // Direct children come first, then each child's descendants in turn: root children A
            // and B give A, B, then A's subtree, then B's subtree. The recursive calls are
            // deferred until the result is enumerated, and each level queries the database again.
            return data.ToList().Concat(data.ToList().SelectMany(t => GetSonMaterialTypes(t.id,projectid)));
        }

        /// <summary>
        /// 获取物料类型分页列表
        /// </summary>
        /// <param name="parentType"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public IPagedCollectionResult<MaterialType> GetPagedList(int parentType, int projectid, int page, int pagesize)
        {
            // The project language picks the label text; only value 1 is passed to TranslateHelper
            // as true.
            var lang = GetProjectLanguage(projectid);
            var translate = new TranslateHelper(lang == 1);
            var allMaterials = translate.GetTranslateText(TranslateEnEnum.MeasurainspectorAllMaterials);
            // Top-level rows have no parent row, so their parent name is the translated
            // all-materials label.
            var defaultList = metrialTypeContext.evnerix_tr_material_type.Where(q => q.status == 1 && q.projectId == projectid && q.parentid == 0)
                .Select(q => new MaterialType
                {
                    id = q.id,
                    tcode=q.tcode,
                    pid =q.parentid,
                    name = q.name,
                    pname=allMaterials
                });
            // Left join to the parent by id. The parent side is not filtered by status or project,
            // and a missing or unnamed parent gives an empty parent name.
            var baseList = metrialTypeContext.evnerix_tr_material_type.Where(q => q.status == 1 && q.projectId == projectid && q.parentid != 0)
                .GroupJoin(metrialTypeContext.evnerix_tr_material_type, q => q.parentid, p => p.id, (q,temp)=>new { q,temp})
                .SelectMany(h=>h.temp.DefaultIfEmpty(),(h,tt)=>new MaterialType
                        {
                        id = h.q.id,
                        tcode=h.q.tcode,
                        pid = h.q.parentid,
                        name = h.q.name,
                        pname = (tt==null||string.IsNullOrEmpty(tt.name))?(h.q.parentid == 0? allMaterials : ""):tt.name
                    });
            Expression<Func<MaterialType, bool>> predicate = q => true;
            if (parentType > 0)
            {
                // With a parent filter, the selection is all active descendants plus the parent
                // itself, added just below.
                var ids = GetMaterialTypeIds(parentType,projectid);
                ids.Add(parentType);
                predicate = q => ids.Contains(q.id);
            }
            // Union merges top-level and child rows, and the filter is applied in the query before
            // the rows are loaded.
            var query = defaultList.Union(baseList).Where(predicate).AsNoTracking().ToList();
            var list = new List<MaterialType>();
            if (parentType <= 0)
            {
                // A synthetic root with id 0 stands for all materials and is added only when no
                // parent filter is given. Its pid of -1 sorts it ahead of every real row.
                list.Add(new MaterialType { id = 0,pid=-1, name = allMaterials,pname="TOP",tcode="AL" });
            }
            list.AddRange(query);
            // The total counts the synthetic root too.
            var totalcount = list.Count();
            // Paging is 1-based and runs in memory after ordering by parent id: page 2 with size
            // 10 skips 10 rows and takes the next 10.
            var paged = list.OrderBy(q=>q.pid).Skip((page - 1) * pagesize).Take(pagesize);
            return new PagedCollectionResult<MaterialType>(paged, totalcount);
        }
        /// <summary>
        /// 获取物料类型集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MaterialType> GetMaterialTypeList(int projectid)
        {

            var lang = GetProjectLanguage(projectid);
            var translate = new TranslateHelper(lang == 1);
            var allMaterials = translate.GetTranslateText(TranslateEnEnum.MeasurainspectorAllMaterials);
            // Starting from parent 0 includes every active row reachable from an active top-level
            // row.
            var sonMaterialTypes = GetSonMaterialTypes(0, projectid);

            // This join runs in memory: the DbSet is enumerated as the inner sequence, so parents
            // are matched among all rows of the table, whatever their project or status.
            var query = sonMaterialTypes.GroupJoin(metrialTypeContext.evnerix_tr_material_type,
                                                        q => q.parentid,
                                                        p => p.id,
                                                        (q, temp) => new
                                                        {
                                                            q,
                                                            temp
                                                        })
                                                        .SelectMany(h=>h.temp.DefaultIfEmpty(),
                                                        (h, tt) => new MaterialType
                                                        {
                                                            id = h.q.id,
                                                            tcode = h.q.tcode,
                                                            pid = h.q.parentid,
                                                            name = h.q.name,
                                                            pname = (tt != null && !string.IsNullOrEmpty(tt.name)) ? tt.name : (h.q.parentid == 0 ? allMaterials : "")
                                                        }
                                         ).ToList();
            return query;
        }

        /// <summary>
        /// 导入物料类型
        /// </summary>
        /// <param name="materialTypes"></param>
        /// <returns></returns>
        public CommonImportResult ImportMaterialTypes(IEnumerable<MaterialTypeList> materialTypes, int projectid)
        {
            // Nothing is ever added to this list, so the AddRange below adds no rows.
            var typeList = new List<evnerix_tr_material_type>();
            //添加物料类型
            var materialTypelist = materialTypes.ToList();
            // If an exception escapes before Commit, disposing the transaction without committing
            // rolls back the rows saved so far.
            using var transaction = metrialTypeContext.Database.BeginTransaction();
            materialTypelist.ForEach(materialType => 
            {
                // An active type with the same name in the project causes the item to be skipped.
                // This also drops a name repeated later in the same input.
                evnerix_tr_material_type material_Type = metrialTypeContext.evnerix_tr_material_type.FirstOrDefault(q => q.name == materialType.Name && q.projectId == projectid && q.status == 1);
                // The parent must be active in the database; rows added earlier in this import are
                // saved as they are added, so a parent that appears earlier in the same import is
                // found.
                var parent = metrialTypeContext.evnerix_tr_material_type.FirstOrDefault(q => q.name == materialType.ParentType && q.projectId == projectid && q.status == 1);
                // A row is inserted only when its name is new and its parent is found, so an item
                // whose parent name matches no active type is skipped without error.
                if (material_Type == null && parent!=null)
                {
                    evnerix_tr_material_type entity = new evnerix_tr_material_type
                    {
                        parentid= parent.id,
                        projectId = projectid,
                        name = materialType.Name ?? "",
                        tcode=materialType.Tcode??"",
                        status = 1,
                        transdatetime = DateTime.Now
                    };

                    // Entities are saved as they are added, inside one transaction that is
                    // committed below, so one failure leaves nothing partially saved in this call.
                    metrialTypeContext.evnerix_tr_material_type.Add(entity);
                    metrialTypeContext.SaveChanges();
                }
            });
            try
            {
                metrialTypeContext.evnerix_tr_material_type.AddRange(typeList);
                metrialTypeContext.SaveChanges();
                transaction.Commit();
                // The result is the same whether any rows were inserted or not.
                return new CommonImportResult(1, "1");
            }
            catch
            {
                // The exception is rethrown unchanged, and the transaction is rolled back when it
                // is disposed.
                throw;
            }
        }

        /// <summary>
        /// 导出物料类型
        /// </summary>
        /// <param name="parentType"></param>
        /// <returns></returns>
        public IEnumerable<MaterialType> ExportMaterialTypes(int parentType,int projectid)
        {
            var lang = GetProjectLanguage(projectid);
            var translate = new TranslateHelper(lang == 1);
            var allMaterials = translate.GetTranslateText(TranslateEnEnum.MeasurainspectorAllMaterials);
            var lst = new List<MaterialType>();
            var defaultList = metrialTypeContext.evnerix_tr_material_type.Where(q => q.status == 1 && q.projectId == projectid && q.parentid == 0)
                .Select(q => new MaterialType { id = q.id, tcode=q.tcode,pid=q.parentid, pname=allMaterials,name = q.name });
            var baseList = metrialTypeContext.evnerix_tr_material_type.Where(q => q.status == 1 && q.projectId == projectid && q.parentid != 0)
                .GroupJoin(metrialTypeContext.evnerix_tr_material_type, q => q.parentid, p => p.id, (q, temp) => new { q, temp })
                .SelectMany(h => h.temp.DefaultIfEmpty(),(h,tt) =>new MaterialType
                    {
                        id = h.q.id,
                        tcode = h.q.tcode,
                    pid = h.q.parentid,
                    pname = (tt != null && !string.IsNullOrEmpty(tt.name)) ? tt.name : (h.q.parentid == 0 ? allMaterials : ""),
                    name = h.q.name
                });

            Expression<Func<MaterialType, bool>> predicate = q => true;
            if (parentType > 0)
            {
                // Unlike the paged list, the parent id itself is not added, so only its
                // descendants are exported.
                var ids = GetMaterialTypeIds(parentType, projectid);
                predicate = q => ids.Contains(q.id);
            }
            // Applying the same filter twice gives the same rows as applying it once.
            var query = defaultList.Union(baseList).Where(predicate).Where(predicate);
            var MaterialTypes = query.AsNoTracking().ToList();
            foreach (var item in MaterialTypes)
            {
                lst.Add(new MaterialType
                {
                    tcode = item.tcode,
                    id = item.id,
                    pid = item.pid,
                    pname = item.pname,
                    name = item.name
                });
            }
            return lst;

        }


        /// <summary>
        /// 获取父Id下的物料类型Id列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public IList<int> GetMaterialTypeIds(int id, int projectid)
        {
            var typeList = new List<int>();
            // The given id itself is not included, and a type without active children gives an
            // empty list.
            var materialTypes = GetSonMaterialTypes(id, projectid);
            foreach (var mt in materialTypes.ToList())
            {
                typeList.Add(mt.id);
            }
            return typeList;
        }

        public IEnumerable<MaterialTypeTree> GetMaterialTypeTree(int projectid)
        {
            var lang = GetProjectLanguage(projectid);
            var translate = new TranslateHelper(lang == 1);
            var allMaterials = translate.GetTranslateText(TranslateEnEnum.MeasurainspectorAllMaterials);

            var result = new List<MaterialTypeTree>();
            // The synthetic root with id 0 and pid -1 is the node under which top-level rows,
            // whose parentid is 0, hang.
            result.Add(
                new MaterialTypeTree()
                {
                    id = 0,
                    name = allMaterials,
                    pid = -1,
                    open = true
                });
            var sonMaterialTypes = GetSonMaterialTypes(0, projectid);
            // Nodes are flat and linked only by pid, in the order the recursive walk yields them.
            foreach (var item in sonMaterialTypes.ToList())
            {
                result.Add(
                    new MaterialTypeTree()
                    {
                        id = item.id,
                        name = item.name,
                        pid = item.parentid,
                        open = true
                    }
                   );
            }
            return result;
        }

        /// <summary>
        /// 新增物料类型
        /// </summary>
        /// <param name="materialType"></param>
        /// <returns></returns>
        public int InsertMaterialType(evnerix_tr_material_type materialType)
        {
            metrialTypeContext.evnerix_tr_material_type.Add(materialType);
            // SaveChanges returns the number of rows written.
            return metrialTypeContext.SaveChanges();
        }

        /// <summary>
        /// 更新物料类型
        /// </summary>
        /// <param name="materialType"></param>
        /// <returns></returns>
        public int UpdateMaterialType(evnerix_tr_material_type materialType)
        {
            // Update marks every property as modified, so the whole row is written. In EF Core an
            // entity whose generated key is unset is treated as new instead.
            metrialTypeContext.evnerix_tr_material_type.Update(materialType);
            return metrialTypeContext.SaveChanges();
        }
        /// <summary>
        /// 批量更新物料类型parentid
        /// </summary>
        /// <param name="materialTypes"></param>
        /// <returns></returns>
        public int UpdateMaterialTypeRange(IEnumerable<evnerix_tr_material_type>materialTypes)
        {
            // All columns of each given row are written, not only parentid.
            metrialTypeContext.evnerix_tr_material_type.UpdateRange(materialTypes);
            return metrialTypeContext.SaveChanges();
        }

    }
}
