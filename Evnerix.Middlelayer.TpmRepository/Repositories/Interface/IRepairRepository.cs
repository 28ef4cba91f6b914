/*
 * Declares the repository contract for evnerix_project_repair rows. It adds user name lookup,
 * fault types for a type id within a project, the LevelByRepair result for one repair, and
 * cooperate reasons chosen by project and language type.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Exceptions;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IRepairRepository : ITpmRepositoryBase<evnerix_project_repair>
    {
        /// <summary>
        /// Takes the user ids as strings and returns one string, not a list of names.
        /// </summary>
        string GetUserNames(IEnumerable<string> userIds);
        IEnumerable<FaultTypeModel> GetFaultTypeList(int typeid, int projectId);
        LevelByRepair LevelByRepair(int repairId, int projectId);
        IEnumerable<evnerix_project_repair_cooperate_reason> GetCooperateReasonList(int projectid, int languageType);
    }
}
