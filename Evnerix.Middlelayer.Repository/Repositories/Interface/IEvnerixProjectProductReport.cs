/*
 * Repository for product reports. It adds route lookups for a product drawing code at one level, a
 * paged listing by code between a start and an end time, an insert and an update that return an
 * int, and a working-hours figure as a double for one product code.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System.Collections.Generic;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectProductReport : IApiConfigRepositoryBase<evnerix_project_product_report>
    {
        int GetLastSectionRoute(string productDrawCode, int levelId, int projectId);
        IEnumerable<int> GetSectionIdsInRoute(string productDrawCode, int levelId, int projectId);
        /// <summary>
        /// starttime and endtime are strings, so the caller must pass the format the implementation
        /// parses.
        /// </summary>
        IPagedCollectionResult<ResponseProductReport> ProductReportDataByCode(int pid, string code, string starttime, string endtime, int page, int pagesize);
        int InsertProductReportData(evnerix_project_product_report model);
        int UpdateProductReportData(evnerix_project_product_report model);
        double ProductWorkingHours(int projectId, string productCode);
    }
}
