/*
 * Extends the generic repository for machine document rows with one paged search that returns
 * ResponseGetMachineDocumentList rows.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IMachineDocumentRepository : IApiConfigRepositoryBase<evnerix_project_machine_documentmanagement>
    {
        /// <summary>
        /// Takes nine positional arguments: the machines as a sequence of ids, start and end times
        /// as ints rather than DateTime, and then project, page and page size last.
        /// </summary>
        IPagedCollectionResult<ResponseGetMachineDocumentList> GetPagedList(IEnumerable<int> machineIds, int docType, int machineLife, string docName, int startTime, int endTime, int projectId, int page, int pagesize);
    }
}
