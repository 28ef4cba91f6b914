/*
 * Declares the repository contract for evnerix_project_plan rows, adding two plan imports and the
 * storing and reading of plan signs. ImportLevelPlanList takes LevelPlanTemplate rows and
 * ImportLevelPlanListSkf takes LevelPlanListSkf rows. Both also take a project id, a user id and a
 * level count, and return a CommonImportResult.
 */
using Pomelo.EntityFrameworkCore.MySql;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Dynamic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Enums;
using Evnerix.Middlelayer.Repository.Model;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.Utility;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Microsoft.EntityFrameworkCore;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IPlanRepository : ITpmRepositoryBase<evnerix_project_plan>
    {
        CommonImportResult ImportLevelPlanList(IEnumerable<LevelPlanTemplate> types, int projectId, int userId, int levelCount);
        CommonImportResult ImportLevelPlanListSkf(IEnumerable<LevelPlanListSkf> types, int projectId, int userId, int levelCount);
        /// <summary>
        /// Reports whether the sign was stored as a bool rather than returning the row or its id.
        /// </summary>
        bool InsertPlanSign(evnerix_project_plan_sign_ex planSign);
        /// <summary>
        /// Differs from GetPlanSigns by also taking a machine id; both return
        /// evnerix_project_plan_sign_ex rows for a user within a project.
        /// </summary>
        IEnumerable<evnerix_project_plan_sign_ex> GetTodayPlanSigns(int machineId, int userId, int projectId);
        IEnumerable<evnerix_project_plan_sign_ex> GetPlanSigns(int userId, int projectId);
    }
}
