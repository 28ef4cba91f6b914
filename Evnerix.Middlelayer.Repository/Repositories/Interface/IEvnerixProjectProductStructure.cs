/*
 * Extends the generic repository for evnerix_project_product_structure with a child lookup and a
 * bulk import of ProductStructureBom rows.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectProductStructure : IApiConfigRepositoryBase<evnerix_project_product_structure>
    {
        /// <summary>
        /// The IEnumerable return may be deferred, so a caller that enumerates twice should
        /// materialize it first.
        /// </summary>
        IEnumerable<evnerix_project_product_structure> GetSon(int parentId, int projectid);
        CommonImportResult ImportData(IEnumerable<ProductStructureBom> data, int projectId, int userId);
    }
}
