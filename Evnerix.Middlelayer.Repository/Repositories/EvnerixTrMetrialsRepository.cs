/*
 * Reads and writes material records for one project through Entity Framework. It covers paged
 * listing with optional filters, bulk import of template rows, supplier link upkeep, and walking
 * the product structure tree for material children. The listing methods left-join active materials
 * onto material types and filter with expressions that start as always-true. They page by
 * descending id, then fill per-row display texts from the dictionary table through GetDvalInDict.
 * Import checks every row before it builds any entity, then saves each material and its supplier
 * links. UpdateSupplier and DeleteSuppliers only mark entities on the shared context and need a
 * later SaveChanges on it.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Dto;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Common.Helpers;
using static Evnerix.Middlelayer.Common.Helpers.TranslateHelper;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// Repository for material rows that also reads the type, dictionary, supplier-contact,
    /// supplier-link and product-structure tables through one shared context.
    /// </summary>
    class EvnerixTrMetrialsRepository : ApiConfigRepositoryBase<evnerix_tr_materials>, IEvnerixTrMaterialsRepository
    {
        /// <summary>
        /// The same context passed to the base class; every query and save in this class goes
        /// through it, so pending changes from one method are flushed by the next SaveChanges call
        /// on it.
        /// </summary>
        private readonly ApiConfigDbContext materialsContext;

        public EvnerixTrMetrialsRepository(ApiConfigDbContext context) : base(context)
        {
            this.materialsContext = context;
        }

        /// <summary>
        /// 查询物料列表数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="exp" >保质期/天</param>
        /// <param name="pn" >物料编码</param>
        /// <param name="projectid"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public IPagedCollectionResult<Material> GetPagedListEx(string name, int exp, string pn, int pid, int projectid, int page, int pagesize)
        {
            // Both the materials filter and the type join use status 1, so soft-deleted materials
            // and types are ignored.
            var rowstate = 1;

            // The project language setting chooses the text for yes/no; it is read once per call
            // and reused for every row.
            var th = new TranslateHelper(GetProjectLanguage(projectid) == 1);
            var yes = th.GetTranslateText(TranslateEnEnum.TR_MATERIALS_MANGVIEW_LIST_YES);
            var no = th.GetTranslateText(TranslateEnEnum.TR_MATERIALS_MANGVIEW_LIST_NO);

            // The query runs in the database; nothing runs until Count or ToList below.
            var queryable = materialsContext.evnerix_tr_materials.Where(q => q.status == rowstate && q.projectId == projectid);
            // Left join on a composite key (type id, project, status 1), so a material whose type
            // is missing, inactive or in another project is still listed, with a null
            // typeid_value.
            var result = from stms in queryable
                         join q in materialsContext.evnerix_tr_material_type
                         on new { typeids = stms.typeid, projectids = projectid, rowstatus = rowstate }
                         equals new { typeids = q.id, projectids = q.projectId, rowstatus = q.status } into temp
                         from q in temp.DefaultIfEmpty()
                         select new Material
                         {
                             id = stms.id,
                             name = (string.IsNullOrEmpty(stms.name) ? "" : stms.name),
                             typeid = stms.typeid,
                             typeid_value = q.name,
                             spec = (string.IsNullOrEmpty(stms.spec) ? "" : stms.spec),
                             pn = (string.IsNullOrEmpty(stms.pn) ? "" : stms.pn),
                             supplier = (string.IsNullOrEmpty(stms.supplier) ? "" : stms.supplier),
                             manage_mode = stms.manage_mode,
                             unit = stms.unit,
                             conv_unit = stms.conv_unit,
                             conv_proportion = (stms.conv_proportion ?? ""),
                             price = stms.price,
                             min_stock = stms.min_stock,
                             max_stock = stms.max_stock,
                             is_disable = stms.is_disable,
                             is_disable_value = ((stms.is_disable == 1) ? yes : no),
                             is_first = stms.is_first,
                             is_first_value = ((stms.is_first == 1) ? yes : no),
                             priority = stms.priority,
                             exp = ((stms.exp > 0) ? stms.exp.ToString() : ""),
                             desc = stms.desc,
                             image = stms.image,
                             category = stms.category
                         };

            // Each filter starts as always-true, so a blank or zero argument leaves that condition
            // out of the combined predicate.
            Expression<Func<Material, bool>> rname = q => true;
            if (!string.IsNullOrEmpty(name))
            {
                rname = q => q.name.Contains(name);
            }

            Expression<Func<Material, bool>> rexp = q => true;
            // Only a positive exp adds a filter, and it matches a shelf life of at least that many
            // days; rows stored with exp 0 are projected as an empty string.
            if (exp > 0)
            {
                rexp = q => Convert.ToInt32(q.exp) >= exp;
            }

            Expression<Func<Material, bool>> rtype = q => true;
            if (pid > 0)
            {
                rtype = q => q.typeid == pid;
            }

            Expression<Func<Material, bool>> rpn = q => true;
            // The part number filter is an exact match here, while GetMaterialsData uses a
            // substring match.
            if (!string.IsNullOrWhiteSpace(pn))
            {
                rpn = q => q.pn.Equals(pn);
            }

            // The four conditions are combined with the And extension and applied both to the
            // total count and to the page query, so total reflects all filtered rows, not just the
            // page.
            var filte = rname.And(rexp).And(rtype).And(rpn);

            var total = result.Count(filte);
            // Page numbers start at 1: page 3 with pagesize 20 skips 40 rows and takes rows 41 to
            // 60 in descending id order.
            var data = result.Where(filte).OrderByDescending(q => q.id).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();

            // Display texts are filled after the page is loaded, with one dictionary query per
            // field per row; 20 rows cost 100 extra queries.
            foreach (var item in data)
            {
                item.supplier_value = GetDvalInDict(projectid, "suppliertype", item.supplier);
                // Project 0 is passed here, so the manage mode text comes only from global
                // dictionary rows.
                item.manage_mode_value = GetDvalInDict(0, "managemodel", item.manage_mode);
                item.unit_value = GetDvalInDict(projectid, "meterunits", item.unit);
                item.conv_unit_value = GetDvalInDict(projectid, "convunits", item.conv_unit);
                item.priority_value = GetDvalInDict(projectid, "prioritytype", item.priority);
            }

            IPagedCollectionResult<Material> collection = new PagedCollectionResult<Material>(data, total);

            return collection;
        }

        /// <summary>
        /// 导入物料数据
        /// </summary>
        /// <param name="materials"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public CommonImportResult ImportMaterials(IEnumerable<MaterialTemplate> materials, int projectid)
        {
            // The yes text in the project language is what the template columns are compared
            // against; any other value counts as no.
            var th = new TranslateHelper(GetProjectLanguage(projectid) == 1);
            var yes = th.GetTranslateText(TranslateEnEnum.TR_MATERIALS_MANGVIEW_LIST_YES);
            var materialList = materials.ToList();
            var materialEntitys = new List<evnerix_tr_materials>();
            var tips = new List<string>();
            // num is raised before each row is checked, so the first material is reported as 2,
            // the second as 3, and so on.
            int num = 1;
            foreach (var material in materialList)
            {
                num++;
                var isfirst = material.is_first == yes ? 1 : 0;
                //验证
                var materialmode = materialsContext.evnerix_tr_materials.FirstOrDefault(q => (q.pn == material.pn || q.name == material.name && q.spec == material.spec) && q.projectId == projectid && q.status == 1);
                // Type, unit, priority and conversion unit are looked up by display value within
                // the project; manage mode is looked up by display value with no project filter.
                var materialtype = materialsContext.evnerix_tr_material_type.FirstOrDefault(q => q.name == material.typename && q.status == 1 && q.projectId == projectid);
                var materialunit = materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.unit && t.status == 1 && t.cat == "meterunits" && t.projectId == projectid);
                var materialpre = materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.priority && t.status == 1 && t.cat == "prioritytype" && t.projectId == projectid);
                var materialmage = materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.manage_mode && t.status == 1 && t.cat == "managemodel");
                // An empty conversion unit skips the lookup and uses a new empty dictionary object
                // instead, so it passes the null check below.
                var materialconvunit = !string.IsNullOrEmpty(material.conv_unit)?materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.conv_unit && t.status == 1 && t.cat == "convunits" && t.projectId == projectid):new EvnerixTrDict();
                // Duplicates within the batch: && binds tighter than ||, so a row matches on equal
                // pn, or on equal name and spec together. The row always matches itself, so a
                // count above 1 means another row in the file collides.
                var existMaterial= materialList.Where(q =>  q.pn == material.pn || q.name == material.name && q.spec == material.spec);
                // A clash with an active stored material or with another row in the batch adds the
                // same code.
                if (materialmode!=null|| (existMaterial.Any() && existMaterial.Count() > 1))
                {
                    tips.Add($"{num},{9000119}");
                }
                if (materialtype == null)
                {
                    tips.Add($"{num},{9000172}");
                }
                if (materialunit == null)
                {
                    tips.Add($"{num},{9000260}");
                }
                // Priority is required only when is_first is yes; otherwise a missing priority is
                // allowed and saved as empty.
                if (isfirst == 1 && materialpre == null)
                {
                    tips.Add($"{num},{9000174}");
                }
                if (materialmage == null)
                {
                    tips.Add($"{num},{9000292}");
                }
                if (materialconvunit == null)
                {
                    tips.Add($"{num},{9000306}");
                }
                // Negative stock limits are rejected. The min-above-max check applies only when
                // either limit is positive, so 0 and 0 passes, min 5 with max 0 fails, and min 5
                // with max 10 passes.
                var v_min_stock = material.min_stock.ToInt();
                var v_max_stock = material.max_stock.ToInt();
                if (v_min_stock < 0 || v_max_stock < 0)
                {
                    tips.Add($"{num},{9000255}");
                }
                if ((v_min_stock > 0 || v_max_stock > 0) && v_min_stock > v_max_stock)
                {
                    tips.Add($"{num},{9000254}");
                }
            }
            // Any failed check stops the import before any entity is built; each entry is
            // "row,code" and entries are joined with semicolons.
            if (tips.Any())
            {
                return new CommonImportResult(0, string.Join(";", tips));
            }
            
            //获取数据，入库
            foreach (var material in materialList)
            {
                var isdisable = material.is_disable == yes ? 1 : 0;
                var isfirst = material.is_first == yes ? 1 : 0;
                // 转换为数据库需要的数据
                var materialtype = materialsContext.evnerix_tr_material_type.FirstOrDefault(q => q.name == material.typename && q.status == 1 && q.projectId == projectid);
                // 单位
                var meterunit = materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.unit && t.status == 1 && t.cat == "meterunits" && t.projectId == projectid);
                // 优先级
                var priority = materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.priority && t.status == 1 && t.cat == "prioritytype" && t.projectId == projectid);
                // 管理模式
                var manage = materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.manage_mode && t.status == 1 && t.cat == "managemodel");
                // 换算单位
                var convunit = !string.IsNullOrEmpty(material.conv_unit) ? materialsContext.evnerix_tr_dict.FirstOrDefault(t => t.dval == material.conv_unit && t.status == 1 && t.cat == "convunits" && t.projectId == projectid) : new EvnerixTrDict();

                // Display values from the template are stored as dictionary keys (dkey); supplier
                // still holds the raw comma-separated names here and is turned into ids before
                // insert.
                var entity = new evnerix_tr_materials
                {
                    typeid = materialtype.id,
                    name = material.name ?? "",
                    spec = material.spec ?? "",
                    pn = material.pn ?? "",
                    supplier = material.supplier,
                    manage_mode = manage.dkey ?? "",
                    unit = meterunit.dkey ?? "",
                    conv_proportion = material.conv_proportion ?? "",
                    conv_unit = convunit.dkey ?? "",
                    price = material.price.ToDouble(),
                    min_stock = material.min_stock.ToInt(),
                    max_stock = material.max_stock.ToInt(),
                    is_disable = isdisable,
                    is_first = isfirst,
                    priority = priority != null ? priority.dkey : "",
                    exp = material.exp.ToInt(),
                    desc = material.desc ?? "",
                    image = material.image ?? "",
                    projectId = projectid,
                    status = 1,
                    transdatetime = DateTime.Now
                };
                materialEntitys.Add(entity);
            }

            // The catch only rethrows, so any database exception reaches the caller unchanged.
            try
            {
                // Each material and its supplier links are saved in separate SaveChanges calls,
                // not one batch.
                foreach (var item in materialEntitys)
                {
                    List<int> nn = new List<int>();
                    //数据库插入物料主体表
                    var supplierlist = (item.supplier ?? "").Split(new char[] {','},StringSplitOptions.RemoveEmptyEntries);
                    List<EvnerixTrMaterialSupplier> trMaterialSuppliers = new List<EvnerixTrMaterialSupplier>();
                    foreach (var supplier in supplierlist)
                    {
                        // A supplier matches by contact name or enterprise name among active
                        // contacts of the project; names with no match are dropped without an
                        // error.
                        var supplierentity = materialsContext.evnerix_wms_bussinese_contacts.FirstOrDefault(t => (t.name== supplier || t.enterprise_name == supplier) && t.status == 1 && t.projectid == projectid);
                        if ( supplierentity!= null)
                        {
                            var supplieritem = new EvnerixTrMaterialSupplier
                            {
                                material_id = item.id,
                                projectId = projectid,
                                status = 1,
                                supplier_id = supplierentity.id
                            };
                            trMaterialSuppliers.Add(supplieritem);
                            nn.Add(supplierentity.id);
                        }
                        
                    }
                    // The stored supplier field becomes the comma-joined ids of the matched
                    // contacts, which is the format GetMaterialsData filters on and
                    // GetSupplierData splits.
                    item.supplier = string.Join(",", nn);
                    materialsContext.evnerix_tr_materials.Add(item);
                    // The material id is generated by the database and only known after this save,
                    // so the link rows get their material_id afterwards rather than at creation.
                    if (materialsContext.SaveChanges() > 0)
                    {
                        foreach (var item2 in trMaterialSuppliers)
                        {
                            item2.material_id = item.id;
                        }
                        materialsContext.evnerix_tr_material_supplier.AddRange(trMaterialSuppliers);
                        materialsContext.SaveChanges();
                    }
                }
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 获取maxId
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {

            // The count check is needed because Max over an empty sequence of non-nullable ints
            // throws; an empty table returns 0 instead.
            if (materialsContext.evnerix_tr_materials.Count() > 0)
            {
                return materialsContext.evnerix_tr_materials.Max(t => t.id);
            }
            else
                return 0;


        }

        /// <summary>
        /// Saves immediately, which also flushes any other pending changes on the shared context.
        /// </summary>
        public int InsertSupplier(EvnerixTrMaterialSupplier supplier)
        {
            materialsContext.evnerix_tr_material_supplier.Add(supplier);
            return materialsContext.SaveChanges();
        }
        /// <summary>
        /// Only marks the entity as modified; it is written at the next SaveChanges on this
        /// context.
        /// </summary>
        public void UpdateSupplier(EvnerixTrMaterialSupplier supplier)
        {
            materialsContext.evnerix_tr_material_supplier.Update(supplier);
        }

        /// <summary>
        /// Soft delete: active links of the material in the project get status 0. Nothing is saved
        /// here; a later SaveChanges on the context writes the change.
        /// </summary>
        public void DeleteSuppliers(int materialId, int projectId)
        {
            var entities = materialsContext.evnerix_tr_material_supplier.Where(t => t.projectId == projectId && t.material_id == materialId && t.status == 1);
            foreach (var item in entities)
            {
                item.status = 0;
                materialsContext.Update(item);
            }
        }

        /// <summary>
        /// 添加物料
        /// </summary>
        /// <param name="material"></param>
        /// <returns></returns>
        public int InsertMaterial(evnerix_tr_materials material)
        {
            // Returns the number of rows written by SaveChanges, including any other pending
            // changes on the context.
            materialsContext.evnerix_tr_materials.Add(material);
            return materialsContext.SaveChanges();
        }
        public int UpdateMaterial(evnerix_tr_materials material)
        {
            materialsContext.evnerix_tr_materials.Update(material);
            return materialsContext.SaveChanges();
        }

        /// <summary>
        /// 查询字典表dval
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="cat"></param>
        /// <param name="dkey"></param>
        /// <returns></returns>
        private string GetDvalInDict(int pid, string cat, string dkey)
        {
            // Matches the key in the given project or in project 0, active rows only; with pid 0
            // only global rows qualify. No ordering is applied before FirstOrDefault.
            var data = materialsContext.evnerix_tr_dict.Where(f => (f.projectId == pid || f.projectId == 0) && f.status == 1 && f.cat.Equals(cat) && f.dkey.Equals(dkey)).Select(s => s.dval).FirstOrDefault();
            // A missing entry or null value becomes an empty string, so display fields are never
            // null.
            return (data ?? "");
        }

        /// <summary>
        /// 获取物料分页数据列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="exp"></param>
        /// <param name="pn"></param>
        /// <param name="typeid"></param>
        /// <param name="supplierId">供应商Id</param>
        /// <param name="pid"></param>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public PagedCollectionResult<Material> GetMaterialsData(string name, int exp, string pn, int typeid, int supplierId, int pid, int page, int pagesize)
        {
            Expression<Func<Material, bool>> rname = q => true;
            Expression<Func<Material, bool>> rpn = q => true;
            Expression<Func<Material, bool>> rexp = q => true;
            Expression<Func<Material, bool>> rtypeid = q => true;
            Expression<Func<Material, bool>> rsupplierId = q => true;

            // Same join and projection as GetPagedListEx, except that category is not projected
            // here.
            int rowstate = 1;

            var th = new TranslateHelper(GetProjectLanguage(pid) == 1);
            var yes = th.GetTranslateText(TranslateEnEnum.TR_MATERIALS_MANGVIEW_LIST_YES);
            var no = th.GetTranslateText(TranslateEnEnum.TR_MATERIALS_MANGVIEW_LIST_NO);

            var queryable = materialsContext.evnerix_tr_materials.Where(q => q.status == rowstate && q.projectId == pid);
            var result = from stms in queryable
                         join q in materialsContext.evnerix_tr_material_type
                         on new { typeids = stms.typeid, projectids = pid, rowstatus = rowstate }
                         equals new { typeids = q.id, projectids = q.projectId, rowstatus = q.status } into temp
                         from q in temp.DefaultIfEmpty()
                         select new Material
                         {
                             id = stms.id,
                             name = (string.IsNullOrEmpty(stms.name) ? "" : stms.name),
                             typeid = stms.typeid,
                             typeid_value = q.name,
                             spec = (string.IsNullOrEmpty(stms.spec) ? "" : stms.spec),
                             pn = (string.IsNullOrEmpty(stms.pn) ? "" : stms.pn),
                             supplier = (string.IsNullOrEmpty(stms.supplier) ? "" : stms.supplier),
                             manage_mode = stms.manage_mode,
                             unit = stms.unit,
                             conv_unit = stms.conv_unit,
                             conv_proportion = (stms.conv_proportion ?? ""),
                             price = stms.price,
                             min_stock = stms.min_stock,
                             max_stock = stms.max_stock,
                             is_disable = stms.is_disable,
                             is_disable_value = ((stms.is_disable == 1) ? yes : no),
                             is_first = stms.is_first,
                             is_first_value = ((stms.is_first == 1) ? yes : no),
                             priority = stms.priority,
                             exp = ((stms.exp > 0) ? stms.exp.ToString() : ""),
                             desc = stms.desc,
                             image = stms.image
                         };

            if (!string.IsNullOrEmpty(name))
            {
                rname = r => r.name.Contains(name);
            }
            // Unlike GetPagedListEx, pn matches as a substring and exp must be equal, not at
            // least.
            if (!string.IsNullOrEmpty(pn))
            {
                rpn = r => r.pn.Contains(pn);
            }
            if (exp != 0)
            {
                rexp = r => Convert.ToInt32(r.exp) == exp;
            }
            if (typeid != 0)
            {
                rtypeid = r => r.typeid == typeid;
            }
            if (supplierId != 0)
            {
                // The comma-joined id list is wrapped in commas so that only a whole id matches.
                // Supplier 1 therefore does not match a list holding 12 or 21.
                var supplierKey = "," + supplierId.ToStr() + ",";
                rsupplierId = q => ("," + q.supplier + ",").Contains(supplierKey);
            }
            Expression<Func<Material, bool>> finalpredicate = rname.And(rpn).And(rexp).And(rtypeid).And(rsupplierId);
            var total = result.Count(finalpredicate);
            List<Material> data;
            // Page 0 returns the first pagesize rows, the same rows as page 1.
            if (page != 0)
            {

                data = result.Where(finalpredicate).OrderByDescending(q => q.id).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();
            }
            else
            {

                data = result.Where(finalpredicate).OrderByDescending(q => q.id).Take(pagesize).AsNoTracking().ToList();
            }


            foreach (var ex in data)
            {
                // Supplier ids stored on the material are resolved to contact entities, one query
                // per id.
                ex.supplierdata = GetSupplierData(ex.supplier);
                // Manage mode is looked up with the project id here, so project and global rows
                // both qualify.
                ex.manage_mode_value = GetDvalInDict(pid, "managemodel", ex.manage_mode);
                ex.unit_value = GetDvalInDict(pid, "meterunits", ex.unit);
                ex.conv_unit_value = GetDvalInDict(pid, "convunits", ex.conv_unit);
                ex.priority_value = GetDvalInDict(pid, "prioritytype", ex.priority);
            }

            PagedCollectionResult<Material> collection = new PagedCollectionResult<Material>(data, total);

            return collection;
        }


        /// <summary>
        /// 根据materialid查询供应商
        /// </summary>
        /// <param name="supplierId"></param>
        /// <returns></returns>
        public List<evnerix_wms_bussinese_contacts> GetSupplierData(string supplierId)
        {
            List<evnerix_wms_bussinese_contacts> suppliers = new List<evnerix_wms_bussinese_contacts>();
            // The field is expected to hold comma-separated contact ids as written by
            // ImportMaterials; an empty string yields one empty element.
            var suppliertIds = supplierId.Split(',');
            foreach (var supplier in suppliertIds)
            {
                // Only active contacts are returned, in the order of the ids in the field; ids
                // with no active contact are skipped. The project is not checked here.
                var supplierName = materialsContext.evnerix_wms_bussinese_contacts.FirstOrDefault(f => f.id == supplier.ToInt() && f.status == 1);
                if (supplierName != null)
                {
                    suppliers.Add(supplierName);
                }
            }
            return suppliers;
        }

        public IEnumerable<ResponseTrMaterial> GetTrMaterialsByProductId(int projectId, int parentId)
        {
            // Direct material children of a structure node: structure rows in the project with
            // item type MATERIAL, status 1 and the given parent, joined to their materials.
            var list = (from ps in materialsContext.evnerix_project_product_structure
                        join m in materialsContext.evnerix_tr_materials
                       on ps.itemid equals m.id
                        where ps.projectid == projectId && (int)ps.itemtype == (int)DesignProductStructureItemType.MATERIAL && ps.status == 1 && ps.parent_id == parentId
                        select new ResponseTrMaterial
                        {
                            id = m.id,
                            name = m.name,
                            pn = m.pn,
                            spec = m.spec
                        }
                        ).AsEnumerable().GroupBy(g => g.id).Select(s => s.First());
            return list;
        }

        public IEnumerable<ResponseSonMaterials> GetSonMaterialsByProductId(int projectId, int parentId)
        {
            // Same join as GetTrMaterialsByProductId, but the structure row id is kept so it can
            // serve as the parent for the next level.
            var list = (from ps in materialsContext.evnerix_project_product_structure
                       join m in materialsContext.evnerix_tr_materials
                       on ps.itemid equals m.id
                       where ps.projectid == projectId && (int)ps.itemtype == (int)DesignProductStructureItemType.MATERIAL && ps.status == 1 && ps.parent_id == parentId
                       select new ResponseSonMaterials
                       {
                           structureid = ps.id,
                           id = m.id,
                           name = m.name,
                           pn = m.pn,
                           spec = m.spec
                       }) ;
            
            List<ResponseSonMaterials> lst = new List<ResponseSonMaterials>();
            // Each direct child is followed by all of its descendants. If child A has children B
            // and C, and B has child D, the result is A, B, C, D. No duplicates are removed.
            foreach (var item in list.ToList())
            {
                lst.Add(item);
                var res = GetSonMaterialsByParentId(item.structureid, projectId).ToList();
                lst.AddRange(res);
            }
            IEnumerable<ResponseSonMaterials> listResult=lst;
            return listResult;
        }
        /// <summary>
        /// parentId is a structure row id, not a material id; children are found by their
        /// parent_id, limited to active material rows in the project.
        /// </summary>
        private IEnumerable<ResponseSonMaterials> GetSonMaterialsByParentId(int parentId, int projectId)
        {
            var query = materialsContext.evnerix_project_product_structure.Where(t => t.parent_id == parentId && t.status == 1 && t.projectid == projectId && (int)t.itemtype == (int)DesignProductStructureItemType.MATERIAL);
            var list = query
                       .Join(materialsContext.evnerix_tr_materials,
                       q => q.itemid, m => m.id,
                       (q, m) => new ResponseSonMaterials
                       {
                           structureid = q.id,
                           id = m.id,
                           name = m.name,
                           pn = m.pn,
                           spec = m.spec
                       });
            
            // Returns the direct children first, then recurses into each child's structureid and
            // appends the subtree. Recursion ends only at nodes without active material children.
            // The child query is run twice, once per ToList.
            return list.ToList().Concat(list.ToList().SelectMany(t => GetSonMaterialsByParentId(t.structureid, projectId))).ToList();
        }

        
        /// <summary>
        /// Inner join, so only links whose supplier is an active contact in the same project are
        /// returned. Both the link and the contact must be active.
        /// </summary>
        public IEnumerable<ResponseIdName> GetSuppliersByMaterialId(int materialid ,int projectId)
        {
            var list = (from q in materialsContext.evnerix_tr_material_supplier
                        join s in materialsContext.evnerix_wms_bussinese_contacts
                        on q.supplier_id equals s.id
                        where q.material_id == materialid && q.status == 1 && q.projectId == projectId
                        && s.projectid==projectId && s.status==1
                        select new ResponseIdName
                        {
                            id=s.id,
                            name=s.name
                        });
            // Returned as a deferred query; it runs when the caller enumerates it, while this
            // context is still usable.
            return list;
        }
    }
}
