/*
 * Imports product rows for a project and serves product lookups through the one ApiConfigDbContext
 * held by the repository. ImportProducts matches each row to an active product by drawing code and
 * project, and either updates that product in place or adds a new one. Each new product is saved
 * at once so that its generated id can be passed to SaveProductStrature, which adds the product's
 * root node to the structure table. GetData filters a project's active products by text found in
 * the name or code. InsertEvnerixProjectProductModel inserts and saves a single entity.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Dto;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Evnerix.Middlelayer.Utility.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    class EvnerixProjectProductRepository : ApiConfigRepositoryBase<evnerix_project_product>, IEvnerixProjectProductRepository
    {
        /// <summary>
        /// This is the same context given to the base class, kept so that methods can reach the
        /// product and structure DbSets directly and share one change tracker.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectProductRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public CommonImportResult ImportProducts(IEnumerable<ProductList> products, int projectid, int userid)
        {
            List<string> errors = new List<string>();
            // The counter is incremented before each row is handled, so the first row counts as 2.
            int rownnumber = 1;
            List<ProductList> list = products.ToList();
            foreach (ProductList product in list)
            {
                rownnumber++;
                evnerix_project_product oriProduct = _context.evnerix_project_product.FirstOrDefault(q => q.drawingcode == product.DrawingCode && q.projectid == projectid && q.status == 1);
            }
            if (errors.Any())
            {
                return new CommonImportResult(0, string.Join(";", errors));
            }
            else
            {             
                // One Unix timestamp serves the whole import, so every created or updated product
                // gets the same createtime.
                int now = UnixTimeHelper.GetNow();
                foreach (ProductList product in list)
                {
                    // The product is looked up in the database for each row. A drawing code
                    // repeated in one import therefore finds the product saved by its earlier row
                    // and updates it: two rows with drawing code D100 yield one product holding
                    // the second row's code, name and remark.
                    evnerix_project_product oriProduct = _context.evnerix_project_product.FirstOrDefault(q => q.drawingcode == product.DrawingCode && q.projectid == projectid && q.status == 1);
                    if (oriProduct != null)
                    {
                        // An existing product keeps its drawing code, project and status. Its
                        // code, name and remark are overwritten, and createtime and creatorid are
                        // reset to this import.
                        oriProduct.code = product.Code;
                        oriProduct.createtime = now;
                        oriProduct.creatorid = userid;
                        oriProduct.name = product.Name;
                        oriProduct.remark = product.Remark;
                        _context.evnerix_project_product.Update(oriProduct);
                    }
                    else
                    {
                        evnerix_project_product newProduct = new evnerix_project_product
                        {
                            drawingcode = product.DrawingCode,
                            projectid = projectid,
                            code = product.Code,
                            createtime = now,
                            creatorid = userid,
                            name = product.Name,
                            remark = product.Remark,
                            status = 1
                        };
                        _context.evnerix_project_product.Add(newProduct);
                        // The new product is saved at once so that its database-generated id is
                        // set before the structure node refers to it. This call also commits any
                        // updates tracked from earlier rows.
                        if (_context.SaveChanges() > 0)
                        {
                            SaveProductStrature(newProduct.id, projectid, userid);
                        }
                        else
                        {
                            // The import stops when this save writes nothing, and rows saved by
                            // earlier calls stay in the database.
                            return new CommonImportResult(0, "0");
                        }                      
                    }
                }
                // Updates to existing products made after the last new product are saved here.
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
        }

        /// <summary>
        /// Adds a root node (parent_id 0) of type Product for the given product and saves it;
        /// ImportData in the structure repository looks up this node as the product's parent. Its
        /// datetime is local DateTime.Now, unlike the Unix time stored on the product row.
        /// </summary>
        private void SaveProductStrature(int productId, int pid, int uid)
        {
            _context.evnerix_project_product_structure.Add(new evnerix_project_product_structure
            {
                parent_id = 0,
                itemid = productId,
                itemtype = ModuleEnum.ComboxItem.Product,
                user = uid,
                status = 1,
                datetime = DateTime.Now,
                projectid = pid
            });
            _context.SaveChanges();
        }

        public List<evnerix_project_product> GetData(int pid,string name,int count)
        {
            // Only active rows (status 1) of the given project are candidates.
            var products = _context.evnerix_project_product.Where(q=>q.projectid==pid&&q.status==1);
            // Both filters start as always-true, so an empty or whitespace name leaves the active
            // products limited only by count.
            Expression<Func<evnerix_project_product, bool>> conditionCodeLike = q => true;
            Expression<Func<evnerix_project_product, bool>> conditionNameLike = q => true;
            if (!string.IsNullOrWhiteSpace(name))
            {
                conditionNameLike = f => f.name.Contains(name);
                conditionCodeLike = f => f.code.Contains(name);
            }
            // The two filters are joined with the Or extension from the Extensions namespace.
            var conditionNameOrCodeLike = conditionCodeLike.Or(conditionNameLike);          
            // Take(count) is applied with no ordering, so when more than count rows match, the
            // database decides which ones come back.
            return products.Where(conditionNameOrCodeLike).Take(count).ToList();         
        }

        /// <summary>
        /// Adds the entity through the base class Insert, saves immediately and returns the same
        /// instance it was given.
        /// </summary>
        public evnerix_project_product InsertEvnerixProjectProductModel(evnerix_project_product model)
        {
            Insert(model);
            _context.SaveChanges();
            return model;
        }
    }
}
