/*
 * Extends the generic repository for month report send records with a paged search that returns
 * ResponseMonthReportSendRecord rows.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IMonthReportSendRecordRepository : IApiConfigRepositoryBase<evnerix_project_monthreport_sendrecord>
    {
        /// <summary>
        /// Start and end times arrive as strings rather than DateTime values; name, times and
        /// project id all come before page and pagesize.
        /// </summary>
        IPagedCollectionResult<ResponseMonthReportSendRecord> GetPagedCollectionResult(string name, string starttime, string endtime,int projectId, int page, int pagesize);
    }
}
