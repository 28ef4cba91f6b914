/*
 * Reads and imports a project's product structure tree, where each row of
 * evnerix_tr_product_structure points to its parent through parentid. GetStructureTypeIds walks
 * the tree downward with repeated queries to gather the ids of a node's active descendants.
 * ImportPorductStructure validates all template rows first and writes nothing if any check fails.
 * Otherwise it gives each row an id above the table's current maximum and links it to an existing
 * parent or an earlier imported row. It then numbers each row with GetSerialNumber against an
 * in-memory list that grows as rows are added, and saves all new rows with one SaveChanges call.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixTrProductStructureRepository:ApiConfigRepositoryBase<EvnerixTrProductStructure>, IEvnerixTrProductStructureRepository
    {
        /// <summary>
        /// The same context is handed to the base class and kept here so the methods can query the
        /// DbSets directly.
        /// </summary>
        private ApiConfigDbContext accDbContext;

        public EvnerixTrProductStructureRepository(ApiConfigDbContext context) : base(context)
        {
            this.accDbContext = context;
        }
        private void GetTreeSonList(List<ProductStructure> models, int parentid, List<ProductStructure> resultList)
        {


            List<ProductStructure> sons = models.FindAll(t => t.pid == parentid);
            if (sons != null && sons.Any())
            {
                sons = sons.OrderBy(t => t.serial_number.Split('.').Last() != null ? t.serial_number.Split('.').Last().ToInt() : 0).ToList();
                foreach (var item in sons)
                {

                    parentid = item.id;
                    resultList.Add(item);
                    GetTreeSonList(models, parentid, resultList);
                }

            }


        }
        /// <summary>
        /// 获取部件结构所有子阶层类型id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IList<int> GetStructureTypeIds(int id,int projectid)
        {
            // The node passed as id is not itself in the result; only its descendants with status
            // 1 in the given project are.
            List<int> ids = new List<int>();
            var descendants = GetSonStructureTypes(id, projectid);
            foreach (var item in descendants.ToList())
            {
                ids.Add(item.id);
            }
           
            return ids;
        }
        /// <summary>
        /// Each call queries the direct active children of parentId, then recurses into each child.
        /// The result lists a node's children before the descendants of the first child, and every
        /// visited node costs database queries.
        /// </summary>
        IEnumerable<EvnerixTrProductStructure> GetSonStructureTypes(int parentId, int projectid)
        {
            var first = accDbContext.evnerix_tr_product_structure.Where(c => c.parentid == parentId&& c.projectId==projectid&&c.status==1);
            return first.ToList().Concat(first.ToList().SelectMany(t => GetSonStructureTypes(t.id,projectid)));
        }

        /// <summary>
        /// Returns code 0 with a semicolon-joined list of "row,code" entries when any check fails,
        /// and code 1 with message "1" after a successful save.
        /// </summary>
        public CommonImportResult ImportPorductStructure(IEnumerable<ProductStructureTemplate> productStructure, int projectid)
        {
            List<EvnerixTrProductStructure> structures = new List<EvnerixTrProductStructure>();
            var struclist = productStructure.ToList();
            List<ProductStructureTemplate> handelend = new List<ProductStructureTemplate>();
            List<string> ErrorLists = new List<string>();
            // Starts at 1 and is incremented before use, so the first template row is reported as
            // row 2.
            int rownumber = 1;
            foreach (var item in struclist)
            {

                rownumber += 1;
               var material= accDbContext.evnerix_tr_materials.Where(t => t.pn == item.pn && t.status == 1&&t.projectId==projectid).FirstOrDefault();
                var nowModel = accDbContext.evnerix_tr_product_structure.Where(t => t.pn == item.pn && t.projectId == projectid && t.status == 1).FirstOrDefault();
                var parentModel = accDbContext.evnerix_tr_materials.Where(t => t.pn == item.parent_pn && t.projectId == projectid && t.status == 1).FirstOrDefault();
                
                var parentStructure = accDbContext.evnerix_tr_product_structure.Where(t => t.pn == item.parent_pn && t.projectId == projectid && t.status == 1).FirstOrDefault();
                // handelend holds only the rows checked before this one, so a parent given only
                // inside the template must appear above its child.
                var pmodel = handelend.FirstOrDefault(t => t.pn == item.parent_pn);
                if (item.pn == item.parent_pn)
                {
                    ErrorLists.Add($"{rownumber},9000311");
                }
                if (parentModel == null)
                    ErrorLists.Add($"{rownumber},9000289");
                
                if (material == null)
                {
                    ErrorLists.Add($"{rownumber},9000312");
                }
                // A parent is accepted if it already exists as an active structure or was listed
                // earlier in this import.
                if (parentStructure==null&&pmodel==null)
                {
                    ErrorLists.Add($"{rownumber},9000313");
                }
                if (nowModel != null)
                {
                    ErrorLists.Add($"{rownumber},9000314");
                }
                if (string.IsNullOrWhiteSpace(item.quantity) || item.quantity.ToInt() <=0)
                {
                    ErrorLists.Add($"{rownumber},9000226");
                }
                // Every row whose pn occurs more than once is flagged, not only the later copies.
                var list = struclist.Where(t => t.pn == item.pn);
                if (list.Count() > 1)
                {
                    ErrorLists.Add($"{rownumber},9000315");
                }
                handelend.Add(item);
            }
            if (ErrorLists.Any())
            {
                return new CommonImportResult(0, string.Join(";", ErrorLists));
            }
            else
            {
                // The Count check avoids calling Max on an empty table. maxId is taken over the
                // whole table regardless of project or status, so new ids continue after every
                // existing row.
                int rowCount = accDbContext.evnerix_tr_product_structure.Count();
                int maxId = rowCount > 0 ? accDbContext.evnerix_tr_product_structure.Max(t => t.id) : 0;
                int index = 1;
                // Rebuilt from empty and filled in the same order as struclist, so a row's
                // position in handelend matches the index used for its id.
                handelend=new List<ProductStructureTemplate>();
                foreach (var item in struclist)
                {
                    handelend.Add(item);
                    var serial_number = "";
                    var parentStructure = accDbContext.evnerix_tr_product_structure.Where(t => t.pn == item.parent_pn && t.projectId == projectid && t.status == 1).FirstOrDefault();
                    
                 
                    var model = accDbContext.evnerix_tr_materials.Where(t => t.pn == item.pn && t.status == 1 && t.projectId == projectid).FirstOrDefault();
                    if (model != null)
                    {
                        var parentRow = new ProductStructureTemplate();
                        if (parentStructure == null)
                        {
                            parentRow = handelend.FirstOrDefault(t => t.pn == item.parent_pn);
                            if (parentRow==null)
                            {
                                // This error uses index, which counts rows from 1, unlike the row
                                // numbers in the validation pass.
                                ErrorLists.Add($"{index},9000316");
                            }
                        }
                        // New rows get id = maxId + index. A parent not yet in the database gets
                        // the id assigned to its template row. With maxId 100, if row 1 is A and
                        // row 2 is B with parent A, A gets 101 and B's parentid is 100 + 0 + 1 =
                        // 101.
                        var entitys = new EvnerixTrProductStructure
                        {
                            id = maxId + index,
                            projectId = projectid,
                            parentid = parentStructure != null ? parentStructure.id : (maxId + handelend.FindIndex(t => t.pn == item.parent_pn)+1),
                            
                            material_id = model.id,
                            serial_number = serial_number ?? "",
                            name = model.name ?? "",
                            spec = model.spec ?? "",
                            pn = item.pn ?? "",
                            material_type_id = model.typeid,
                            unit_id = model.unit ?? "",
                            desc = item.desc ?? "",
                            quantity = item.quantity.ToInt(),
                            TransDateTime = UnixTimeHelper.GetNow(),
                        };
                        structures.Add(entitys);
                    }
                  
                    // Incremented even when a row is skipped, keeping each id tied to the row's
                    // position.
                    index++;
                }
                if (ErrorLists.Any())
                {
                    return new CommonImportResult(0, string.Join(";", ErrorLists));
                }
                List<EvnerixTrProductStructure> ListAdded = new List<EvnerixTrProductStructure>();
                // Loads the project's active rows once; GetSerialNumber then works on this list
                // instead of the database.
                var alldata = accDbContext.evnerix_tr_product_structure.Where(t => t.projectId == projectid && t.status == 1).ToList();
                foreach (var item in structures)
                {
                    var pmodel = alldata.FirstOrDefault(t => t.id == item.parentid && t.status == 1 && t.projectId == projectid);
                    var serialnumber = GetSerialNumber(pmodel != null ? pmodel.id : 0, projectid,alldata);
                    item.serial_number = serialnumber;
                    ListAdded.Add(item);
                    // Adding each new row right away lets later siblings in the same import count
                    // it, so they receive the next serial numbers.
                    alldata.Add(item);
                }
                try
                {
                    // All new rows are inserted together; nothing is written when an earlier step
                    // has already returned.
                    accDbContext.evnerix_tr_product_structure.AddRange(ListAdded);
                    accDbContext.SaveChanges();
                    return new CommonImportResult(1, "1");
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }
        /// <summary>
        /// 获取某一节点下的子节点列表序列号
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        private string GetSerialNumber(int pid,int projectid, List<EvnerixTrProductStructure> alldata)
        {
            // Stays empty when pid is positive but no matching active parent is found in alldata.
            string str = "";
            // A pid of 0 or less means no parent was found in alldata, and the row gets serial
            // number "0".
            if (pid>0)
            {
                var pmodel = alldata.FirstOrDefault(t => t.id == pid&&t.status==1&&t.projectId==projectid);
                // A parent that itself has a parent extends its own serial number: parent "2.3"
                // with two active children gives "2.3.3".
                if (pmodel!=null&&pmodel.parentid>0)
                {
                    var son = alldata.Where(t => t.parentid == pid&&t.status==1&&t.projectId==projectid);
                    if (son!=null&&son.Any())
                    {
                        str = pmodel.serial_number + "." + (son.Count() + 1).ToString();
                    }
                    else
                    {
                        str = pmodel.serial_number + ".1";
                    }
                }
                else if (pmodel!=null&&pmodel.parentid==0)
                {
                    // Children of a top-level node (parentid 0) are numbered without a prefix, as
                    // "1", "2" and so on, from the count of existing active children plus one.
                    var son = alldata.Where(t => t.parentid == pid && t.status == 1 && t.projectId == projectid);
                    if (son != null && son.Any())
                    {
                        str = (son.Count() + 1).ToString();
                    }
                    else
                    {
                        str = "1";
                    }
                }
            }
            else
            {
                //根节点
                str = "0"; 
            }
            return str;
        }
    }
}
