/*
 * Declares the repository contract for evnerix_project_plan_report rows. It adds SetLevel lookup
 * by mode within a project, a message repeat time setter that takes a string and returns an int,
 * and the user ids at one level and mode.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IPlanReportRepository : ITpmRepositoryBase<evnerix_project_plan_report>
    {
        IEnumerable<SetLevel> GetSetLevelInfoList(int mode, int projectId);
        int SetMessageRepeatTime(string time);
        IEnumerable<int> ListLevelUser(int projectId,int level, int mode);
    }
}
