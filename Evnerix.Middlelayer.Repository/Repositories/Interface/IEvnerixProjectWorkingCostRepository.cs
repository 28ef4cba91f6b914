/*
 * Extends the generic repository for evnerix_project_working_cost with a paged search and a bulk
 * import.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectWorkingCostRepository : IApiConfigRepositoryBase<evnerix_project_working_cost>
    {
        /// <summary>
        /// Filters come from RequestSearchWorkingCost, while the project id is passed separately;
        /// rows come back as ResponseSearchWorkingCost, not as the entity.
        /// </summary>
        IPagedCollectionResult<ResponseSearchWorkingCost> GetData(RequestSearchWorkingCost condition, int pid);
        /// <summary>
        /// Takes both the project id and the acting user id, and reports through
        /// CommonImportResult.
        /// </summary>
        CommonImportResult ImportData(IEnumerable<ImportWorkingCost> data, int projectId, int userId);
    }
}
