/*
 * Declares the repository contract for evnerix_project_machine_fault rows. It adds a paged
 * ResponseGetInvalidMode listing for one machine type within a project, and a bulk import of
 * FaultTypeList rows for a project and user that reports through CommonImportResult.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IFaultTypeRepository : ITpmRepositoryBase<evnerix_project_machine_fault>
    {
        IPagedCollectionResult<ResponseGetInvalidMode> GetPagedInvalidMode(int machineTypeId, int projectId, int page, int pagesize);
        CommonImportResult ImportFaultType(IEnumerable<FaultTypeList> types, int projectId, int userId);
    }
}
