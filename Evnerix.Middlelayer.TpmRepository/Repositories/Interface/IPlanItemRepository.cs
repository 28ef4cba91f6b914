/*
 * Declares the repository contract for evnerix_project_plan_item rows. It adds the items of one
 * plan, three parameterless int queries named for plan, item and time id maxima, and a plan
 * history listing for a list of machine ids.
 */
using Evnerix.Middlelayer.Repository.Data.Tpm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IPlanItemRepository : ITpmRepositoryBase<evnerix_project_plan_item>
    {
        IEnumerable<GetListPlanItem> GetOnePlanItem(int planId, int projectid);
        int GetPlanIdMax();
        int GetItemIdMax();
        int GetTimeIdMax();
        /// <summary>
        /// endTime is an int, not a DateTime.
        /// </summary>
        IEnumerable<GetAppPlan> GetPlanHistoryListByMid(int endTime, List<int> machineIDArr,int projectId, int userId);
    }
}
