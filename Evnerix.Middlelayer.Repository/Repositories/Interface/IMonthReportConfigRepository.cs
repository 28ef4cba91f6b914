/*
 * Extends the generic repository for month report configs with a paged list for one project,
 * returned as ResponseGetConfigPagedList rows.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Response;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IMonthReportConfigRepository : IApiConfigRepositoryBase<evnerix_project_monthreport_config>
    {
        /// <summary>
        /// Page and pagesize come before projectId, as in GetRestList; all three are ints, so
        /// mixing them up still compiles.
        /// </summary>
        IPagedCollectionResult<ResponseGetConfigPagedList> GetConfigPagedList(int page, int pagesize, int projectId);
    }
}
