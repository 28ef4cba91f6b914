/*
 * Declares the repository contract for evnerix_project_sparepart_order rows. It adds code
 * generation for a pid and a paged ResponseSparepartOrderInfo listing driven by a
 * RequestSparepartOrder condition.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixProjectSparepartOrder : ITpmRepositoryBase<evnerix_project_sparepart_order>
    {
        /// <summary>
        /// Returns the generated code as a string; the only input is the pid.
        /// </summary>
        string GengrateCode(int pid);
        /// <summary>
        /// Filters travel in the condition object, while pid is passed as a separate argument
        /// beside it.
        /// </summary>
        IPagedCollectionResult<ResponseSparepartOrderInfo> GetSparepartOrderInfo(RequestSparepartOrder condition, int pid);
    }
}
