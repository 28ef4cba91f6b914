/*
 * Imports and reads product processing routes. ImportRoutes resolves each row to an active product
 * of the project, collects row-numbered errors, and inserts nothing unless every row passes; its
 * insert pass writes all routes in one SaveChanges. GetLastProductRouteByName reports the working
 * hours of a product's highest-numbered route, and InsertProductRouteModel saves one route through
 * the base class's Insert.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;
namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class ProductRouteRepository : ApiConfigRepositoryBase<evnerix_project_product_route>, IProductRouteRepository
    {
        private readonly ApiConfigDbContext _context;

        public ProductRouteRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        public CommonImportResult ImportRoutes(IEnumerable<RouteList> routes, int projectid, int userid)
        {
            var importErrorList = new List<string>();
            var routelist = new List<evnerix_project_product_route>();
            // Row numbers start at 2 because i is incremented before use. Errors read "row,code"
            // and are joined with ';', for example "3,9000041".
            int i = 1;
            var list = routes.ToList();
            foreach (var route in list)
            {
                i++;
                var product = _context.evnerix_project_product.FirstOrDefault(q => q.code == route.ProductCode && q.projectid == projectid && q.status == 1);
                if (product == null)
                {
                    // The drawing code is tried only when no active product in the project has the
                    // given code.
                    product = _context.evnerix_project_product.FirstOrDefault(q => q.drawingcode == route.ProductDrawCode && q.projectid == projectid && q.status == 1);
                }
                if (product == null)
                {
                    importErrorList.Add($"{i},{Convert.ToString(9000041)}");
                }
                else
                {
                    // The duplicate-route check runs for every product found, whether by code or
                    // by drawing code.
                    var r = _context.evnerix_project_product_route
                        .FirstOrDefault(q => q.productId == product.id && q.projectId == projectid && q.status == 1);
                    // A product that already has an active route in this project is rejected. Rows
                    // in the same import are not compared with each other, so two rows for one
                    // product both pass.
                    if (r != null)
                    {
                        importErrorList.Add($"{i},{Convert.ToString(1000018)}");
                    }
                }
            }

            // Any error stops the import before anything is added.
            if (importErrorList.Any())
            {
                return new CommonImportResult(0, string.Join(";", importErrorList));

            }
            // This pass looks up by code first and then by drawing code, the same order as the
            // validation pass, so both resolve each row to the same product.
            foreach (var route in list)
            {
                var product = _context.evnerix_project_product.FirstOrDefault(q => q.code == route.ProductCode && q.projectid == projectid && q.status == 1);
                if (product == null)
                {
                    product = _context.evnerix_project_product.FirstOrDefault(q => q.drawingcode == route.ProductDrawCode && q.projectid == projectid && q.status == 1);
                }
                // A row that no longer resolves, because products changed between the passes, is
                // skipped silently.
                if (product == null)
                {
                    continue;
                }

                // New routes are active (status 1) with machine_type 0, and they are stamped with
                // local DateTime.Now and the importing user's id.
                var r = new evnerix_project_product_route
                {
                    name = route.RouteName,
                    serialNumber = route.RouteNumber.ToInt(),
                    addTime = DateTime.Now,
                    create_usermid = userid,
                    projectId = projectid,
                    description = route.Remark,
                    status = 1,
                    working_hours = route.Hours,
                    prepare = route.Prepare.ToDouble(),
                    machine_type = 0,
                    productId = product?.id ?? 0
                };
                routelist.Add(r);
            }

            try
            {
                _context.evnerix_project_product_route.AddRange(routelist);
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }
        }

        public double GetLastProductRouteByName(int pid, string name)
        {
          double workingHours = 0;
            // The product is matched by name rather than code, and any non-zero status counts as
            // present.
            var product = _context.evnerix_project_product.FirstOrDefault(f => f.name == name && f.projectid == pid && f.status != 0);
            int productId = product?.id ?? 0;

              if (productId!=0)
              {
                  // Picks the route with the highest serialNumber; for example, serials 1 (2.5
                  // hours) and 3 (4 hours) give 4. A missing product or route gives 0.
                  var productRoute=  _context.evnerix_project_product_route.Where(f => f.productId == productId && f.status != 0 && f.projectId == pid).OrderByDescending(o=>o.serialNumber).FirstOrDefault();
                  workingHours = productRoute?.working_hours ?? 0;
              }

              return workingHours;
        }
        /// <summary>
        /// 保存加工线路
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public evnerix_project_product_route InsertProductRouteModel(evnerix_project_product_route model)
        {
            // Insert comes from ApiConfigRepositoryBase. This SaveChanges writes it together with
            // any other changes pending on the context, and the same instance is returned.
            Insert(model);
            _context.SaveChanges();
            return model;
        }

    }
}
