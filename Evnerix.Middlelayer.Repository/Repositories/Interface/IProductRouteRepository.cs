/*
 * Extends the generic repository for product routes with an import, a lookup by name that yields a
 * double, and an insert that returns an entity.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IProductRouteRepository : IApiConfigRepositoryBase<evnerix_project_product_route>
    {
        /// <summary>
        /// Takes the acting user id as well as the project, like ImportProducts.
        /// </summary>
        CommonImportResult ImportRoutes(IEnumerable<RouteList> routes, int projectid, int userid);
        /// <summary>
        /// Returns a double rather than a route entity, for a given pid and name.
        /// </summary>
        double GetLastProductRouteByName(int pid, string name);
        evnerix_project_product_route InsertProductRouteModel(evnerix_project_product_route model);
    }
}
