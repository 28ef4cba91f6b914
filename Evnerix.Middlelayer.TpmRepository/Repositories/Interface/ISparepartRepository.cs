/*
 * Declares the repository contract for evnerix_project_sparepart rows. It adds import of
 * SparepartListForImport rows into a project, lookup of replaceable spare parts for a set of ids,
 * a paged ResponseSparepartInfo listing from a RequestSparepartInfo condition, and a bulk insert
 * that reports success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface ISparepartRepository : ITpmRepositoryBase<evnerix_project_sparepart>
    {
        CommonImportResult ImportSparepart(IEnumerable<SparepartListForImport> list, int projectId, int userId);
        /// <summary>
        /// Its inputs are a collection of spids plus a project id, and the rows come back as
        /// RepsonseGetSparepartList.
        /// </summary>
        IEnumerable<RepsonseGetSparepartList> GetReplaceSparepartsByMachineId(IEnumerable<int> spids, int projectid);
        IPagedCollectionResult<ResponseSparepartInfo> GetSparepartListInfo(RequestSparepartInfo condition, int pid);
        bool InsertList(List<evnerix_project_sparepart> list);
    }
}
