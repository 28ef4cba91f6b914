/*
 * Declares the repository contract for evnerix_project_repair_report rows. It adds SetLevel lookup
 * by machine level within a project, adding levels from a RequestSetLevel, a message repeat time
 * setter taking a string, and the user ids at one level and machine level.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IRepairReportRepository : ITpmRepositoryBase<evnerix_project_repair_report>
    {
        IEnumerable<SetLevel> GetSetLevels(int machinelevel,int projectId);
        int SetMessageRepeatTime(string time);
        int AddLevels(RequestSetLevel request,int projectId);
        IEnumerable<int> ListLevelUser(int projectId, int level,int machinelevel);
    }
}
