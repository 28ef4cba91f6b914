/*
 * Declares the data-access contract for project products on top of the generic repository base for
 * evnerix_project_product. It adds three calls: a bulk import reported through CommonImportResult,
 * a filtered list read, and an insert that returns an entity.
 */
using Evnerix.Middlelayer.Common;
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

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectProductRepository : IApiConfigRepositoryBase<evnerix_project_product>
    {
        /// <summary>
        /// Takes the parsed ProductList rows with both a project id and an acting user id, and
        /// reports the whole outcome as one CommonImportResult.
        /// </summary>
        CommonImportResult ImportProducts(IEnumerable<ProductList> products, int projectid, int userid);
        /// <summary>
        /// Returns a concrete List rather than a possibly deferred IEnumerable, so the rows are
        /// already read when the call returns.
        /// </summary>
        List<evnerix_project_product> GetData(int pid,string name,int count);
        evnerix_project_product InsertEvnerixProjectProductModel(evnerix_project_product model);
    }
}
