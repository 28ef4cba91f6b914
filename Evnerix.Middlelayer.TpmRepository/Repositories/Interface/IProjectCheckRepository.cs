/*
 * Declares the repository contract for evnerix_project_check rows. It adds a paged
 * ResponseMachineCheck listing filtered by machine status, machine type and section within a
 * project.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IProjectCheckRepository : ITpmRepositoryBase<evnerix_project_check>
    {
        /// <summary>
        /// page and pagesize default to 1 and 10 when a caller leaves them out.
        /// </summary>
        IPagedCollectionResult<ResponseMachineCheck> GetPagedMachineChecks(int machinestatus, int machinetypeid, int sectionid, int projectId, int page = 1, int pagesize = 10);
    }
}
