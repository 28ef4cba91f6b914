/*
 * Declares the repository contract for evnerix_project_plan_time rows. It adds a GetListPlanStatus
 * query over a start and end window within a project.
 */
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IPlanTimeRepository : ITpmRepositoryBase<evnerix_project_plan_time>
    {
        /// <summary>
        /// start and end are int values rather than DateTime.
        /// </summary>
        IEnumerable<GetListPlanStatus> GetPlanInfoByTime(int start, int end, int projectid);
    }
}
