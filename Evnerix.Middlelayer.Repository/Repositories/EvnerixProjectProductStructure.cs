/*
 * Maintains a project's product structure, a tree of rows linked by parent_id in which a parent_id
 * of 0 marks a root. GetSon walks the tree downward from a node. ImportData adds BOM rows under
 * either a product's root node or a parent material's node. It first checks every row against the
 * database and collects row-numbered error codes. Only when no row fails does a second pass write
 * the rows, saving each new node as soon as it is added so its id can serve as a later parent_id.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;


namespace Evnerix.Middlelayer.Repository.Repositories
{
    class EvnerixProjectProductStructure : ApiConfigRepositoryBase<evnerix_project_product_structure>, IEvnerixProjectProductStructure
    {
        /// <summary>
        /// This is the same context given to the base class, kept to reach the product, material
        /// and structure DbSets directly.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectProductStructure(ApiConfigDbContext context) : base(context) 
        {
            _context = context;
        }

        /// <summary>
        /// Returns the project's active nodes whose parent_id is parentId, followed by the
        /// descendants of each child in turn, found by calling itself with each child's id. With A
        /// and B under node 0 and C under A, GetSon(0, p) yields A, B, C. The child query runs once
        /// for each ToList, and the recursive calls run only as the result is enumerated.
        /// </summary>
        public IEnumerable<evnerix_project_product_structure> GetSon(int parentId, int projectid)
        {
            var productStructure = _context.evnerix_project_product_structure.Where(c => c.parent_id == parentId && c.projectid == projectid && c.status == 1);
            return productStructure.ToList().Concat(productStructure.ToList().SelectMany(t => GetSon(t.id, projectid)));
        }

        public CommonImportResult ImportData(IEnumerable<ProductStructureBom> data, int projectId, int userId)
        {
            ////校验 判断类型parent_type 为1产品，2母件 进行不同校验
            List<string> errors = new List<string>();
            List<evnerix_project_product_structure> treeNodes = new List<evnerix_project_product_structure>();
            // The counter is incremented before each row is checked, so error entries number the
            // rows from 2.
            int rownnumber = 1;
            List<ProductStructureBom> list = data.ToList();
            var maxId = _context.evnerix_project_product_structure.Max(f => f.id);        
            foreach (ProductStructureBom item in list)
            {
                rownnumber++;
                // A row whose ProductName equals its MaterialPn is rejected. Each error is the row
                // number and a numeric code joined by a comma, and all errors are later joined by
                // semicolons, so failing rows 2 and 5 could give 2,1000030;5,1000000.
                if (item.ProductName == item.MaterialPn) errors.Add(string.Format("{0},{1}", rownnumber, Convert.ToString(1000030)));
                // With ParentType 1, ProductName is matched against a product's code; any other
                // value matches it against a material pn.
                if (item.ParentType == 1)
                {
                    // The product is matched by code, not by the drawing code that ImportProducts
                    // uses to find existing products.
                    evnerix_project_product product = _context.evnerix_project_product.FirstOrDefault(q => q.projectid == projectId && q.code == item.ProductName && q.status == 1);
                    // The product, the material and the product's root node must all exist, or the
                    // write pass below would have nothing to add the row to.
                    if (product == null || !_context.evnerix_tr_materials.Any(q => q.projectId == projectId && q.pn == item.MaterialPn && q.status == 1)) errors.Add(string.Format("{0},{1}", rownnumber, Convert.ToString(1000000)));
                    else if (!_context.evnerix_project_product_structure.Any(q => q.projectid == projectId && q.itemid == product.id && q.itemtype == ModuleEnum.ComboxItem.Product)) errors.Add(string.Format("{0},{1}", rownnumber, Convert.ToString(2010018)));
                }
                else
                {
                    // The material branch is checked by MaterialPn; the parent material that the
                    // write pass looks up by ProductName must exist as well.
                    evnerix_tr_materials materialParent = _context.evnerix_tr_materials.FirstOrDefault(q => q.pn == item.MaterialPn && q.projectId == projectId && q.status == 1);
                    if (materialParent==null || !_context.evnerix_tr_materials.Any(q => q.pn == item.ProductName && q.projectId == projectId && q.status == 1))
                    {
                        errors.Add(string.Format("{0},{1}", rownnumber, Convert.ToString(1000000)));
                    }
                    else
                    {
                        // Requires the material named by MaterialPn to already sit as a non-root
                        // node somewhere in the structure table, and this lookup has no project,
                        // status or item type filter. Like every check in this pass, it sees the
                        // tables as they were before the import, because nothing is written until
                        // all rows pass.
                        evnerix_project_product_structure parentStructure = _context.evnerix_project_product_structure.FirstOrDefault(f=>f.itemid==materialParent.id&&f.parent_id!=0);
                        if (parentStructure == null) errors.Add(string.Format("{0},{1}", rownnumber, Convert.ToString(2010018)));
                    }                   
                }
            }
            // Any failing row rejects the whole import before anything is written.
            if (errors.Any())
            {
                return new CommonImportResult(0, string.Join(";", errors));
            }
            else
            {
                
                // Rows are written in file order, each with its own SaveChanges, so a row can
                // attach to a node created by an earlier row in the same file. The catch rethrows
                // the exception unchanged to the caller.
                try
                {
                    foreach (ProductStructureBom item in list)
                    {
                        if (item.ParentType == 1)
                        {
                            evnerix_project_product product = _context.evnerix_project_product.FirstOrDefault(q => q.projectid == projectId && q.code == item.ProductName && q.status == 1);
                            evnerix_tr_materials bz = _context.evnerix_tr_materials.FirstOrDefault(q => q.projectId == projectId && q.pn == item.MaterialPn && q.status == 1);
                            // The parent is the product's node of item type Product, such as the
                            // root node that SaveProductStrature adds.
                            evnerix_project_product_structure productParent = _context.evnerix_project_product_structure.FirstOrDefault(q => q.projectid == projectId && q.itemid == product.id && q.itemtype == ModuleEnum.ComboxItem.Product);
                            // The check pass above has already rejected rows whose product, material
                            // or product root node cannot be found.
                            if (product == null || bz == null || productParent == null) continue;
                            // The material becomes a child of that node and carries the row's
                            // MaterialCount as itemcount.
                            _context.evnerix_project_product_structure.Add(new evnerix_project_product_structure
                            {
                                projectid = projectId,parent_id = productParent.id, itemid = bz.id, itemtype = ModuleEnum.ComboxItem.Material, itemcount = item.MaterialCount, datetime = DateTime.Now, status = 1, user = userId
                            });
                            _context.SaveChanges();
                        }
                        else
                        {
                            // In this branch ProductName names the parent material and MaterialPn
                            // names the child material.
                            evnerix_tr_materials materialParent = _context.evnerix_tr_materials.FirstOrDefault(q => q.projectId == projectId && q.pn == item.ProductName && q.status == 1);
                            evnerix_tr_materials materialName = _context.evnerix_tr_materials.FirstOrDefault(q => q.projectId == projectId && q.pn == item.MaterialPn && q.status == 1);
                            // Takes the first Material node of the parent material in the project,
                            // wherever it sits in the tree; if the parent material has several
                            // nodes, only that first one receives the child.
                            evnerix_project_product_structure materialParentStructure = _context.evnerix_project_product_structure.FirstOrDefault(q => q.projectid == projectId && q.itemid == materialParent.id && q.itemtype == ModuleEnum.ComboxItem.Material);
                            if (materialParentStructure != null)
                            { 
                                _context.evnerix_project_product_structure.Add(new evnerix_project_product_structure
                                {
                                    projectid = projectId,
                                    parent_id = materialParentStructure.id,
                                    itemid = materialName.id,
                                    itemtype = ModuleEnum.ComboxItem.Material,
                                    itemcount = item.MaterialCount,
                                    datetime = DateTime.Now,
                                    status = 1,
                                    user = userId
                                });
                                _context.SaveChanges();
                            }
                            else
                            {
                                // When the parent material has no node yet, a new root node
                                // (parent_id 0) is created for it, also carrying the row's
                                // MaterialCount. It is saved first so its generated id can become
                                // the child's parent_id. For ProductName M1 and MaterialPn M2 with
                                // no M1 node, the row produces M1 at the root and M2 beneath it,
                                // and a later row with ProductName M1 then attaches under this M1
                                // node.
                                var nowmaterialParentStructure = new evnerix_project_product_structure
                                {
                                    projectid = projectId,
                                    parent_id = 0,
                                    itemid = materialParent.id,
                                    itemtype = ModuleEnum.ComboxItem.Material,
                                    itemcount = item.MaterialCount,
                                    datetime = DateTime.Now,
                                    status = 1,
                                    user = userId
                                };
                                _context.evnerix_project_product_structure.Add(nowmaterialParentStructure);
                                _context.SaveChanges();
                                _context.evnerix_project_product_structure.Add(new evnerix_project_product_structure
                                {
                                    projectid = projectId,
                                    parent_id = nowmaterialParentStructure.id,
                                    itemid = materialName.id,
                                    itemtype = ModuleEnum.ComboxItem.Material,
                                    itemcount = item.MaterialCount,
                                    datetime = DateTime.Now,
                                    status = 1,
                                    user = userId
                                });
                                _context.SaveChanges();
                            }
                        }
                    }
                    // Success is reported as code 1 with message "1", the same shape that
                    // ImportProducts returns.
                    return new CommonImportResult(1, "1");
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

    }
}
