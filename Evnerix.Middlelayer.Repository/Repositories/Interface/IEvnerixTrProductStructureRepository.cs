/*
 * Extends the generic repository for EvnerixTrProductStructure, a PascalCase entity unlike the
 * snake_case ones beside it, with an id collection and an import.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixTrProductStructureRepository : IApiConfigRepositoryBase<EvnerixTrProductStructure>
    {
        IList<int> GetStructureTypeIds(int id,int projectid);
        /// <summary>
        /// Takes template rows and a project id with no user id, and reports through
        /// CommonImportResult.
        /// </summary>
        CommonImportResult ImportPorductStructure(IEnumerable<ProductStructureTemplate> productStructure, int projectid);
    }
}
