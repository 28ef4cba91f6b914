/*
 * Reads plan-item data for one project from the TPM database context: it joins items with their
 * plans, finds the highest key in three tables, and builds a per-user history from plan records.
 * GetOnePlanItem pairs each item with its plans and can narrow the rows to one plan id.
 * GetPlanHistoryListByMid loads the project's records and looks up the plan, item and time entry
 * for each one. It keeps the records for the given machines whose creator and performer are both
 * the given user, then returns one entry per time id. The three max-key methods return 0 for an
 * empty table.
 */
using Evnerix.Middlelayer.Repository.Data.Tpm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// 计划项仓储
    /// </summary>
    internal class PlanItemRepository : TpmRepositoryBase<evnerix_project_plan_item>, IPlanItemRepository
    {
        /// <summary>
        /// The same context is handed to the base class; this field gives the queries here access
        /// to the plan, time and record sets as well as the item set.
        /// </summary>
        private readonly ApiTpmDbContext _context;

        /// <summary>
        /// 注入上下文
        /// </summary>
        /// <param name="context"></param>
        public PlanItemRepository(ApiTpmDbContext context) : base(context)
        {
            this._context = context;
        }

        /// <summary>
        /// 获取单个点检计划项
        /// </summary>
        /// <param name="planId"></param>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public IEnumerable<GetListPlanItem> GetOnePlanItem(int planId, int projectid)
        {
            // This is an inner join on item id equal to plan.itemid, so an item with no plan is
            // dropped and an item with several plans gives one row per plan. Both sides must
            // belong to projectid and have a status above 0.
            var history = from t in this._context.evnerix_project_plan_item
                where t.projectid == projectid && t.status > 0
                join plan in this._context.evnerix_project_plan on t.id equals plan.itemid
                where plan.status > 0 && plan.projectid == projectid
                select new GetListPlanItem
                {
                    // Any plan id of zero or below becomes 0, so plan.id = -3 gives 0. The row id
                    // holds the plan key, not the item key, and the planId filter below depends on
                    // that.
                    id = plan.id > 0 ? plan.id : 0,
                    type = t.type,
                    typeid = t.typeid,
                    machineid = t.machineid,
                    content = t.content,
                    value_type = t.value_type,
                    mode = t.mode,
                    unit = t.unit,
                    up_limit = t.up_limit,
                    lower_limit = t.lower_limit,
                    severity_level = t.severity_level,
                    failure_mode = t.failure_mode,
                    work_instruction_url = t.work_instruction_url,
                    result_demo_url = t.result_demo_url,
                    standard_time = t.standard_time,
                    instruction_cycle = t.instruction_cycle,
                    create_mid = t.create_mid,
                    create_time = t.create_time,
                    remark = t.remark,
                    work_instruction_name = t.work_instruction_name,
                    
                    itemid = plan.itemid,
                    first_instruction_time = plan.first_instruction_time,
                    instruction_mid = plan.instruction_mid,
                    count = plan.count,
                    date_rang = plan.date_rang,
                    endtime = plan.endtime,
                    starttime = plan.starttime,
                    
                    maintain_sparepart = t.maintain_sparepart,
                    maintain_tool = t.maintain_tool,
                    hit_item = t.hit_item,
                    maintain_method = t.maintain_method,
                    faulttype = t.faulttype
                };
            // The default predicate accepts every row, so a planId of 0 or below returns every
            // joined row for the project.
            Expression<Func<GetListPlanItem, bool>> pridicate = q => true;
            if (planId > 0)
            {
                pridicate = q => q.id == planId;
            }
            // The predicate is an expression, so Where adds it to the database query; ToList then
            // runs the query once.
            return history.Where(pridicate).ToList();
        }

        /// <summary>
        /// 最大计划主键
        /// </summary>
        /// <returns></returns>
        public int GetPlanIdMax()
        {
            // Max on an empty set of int fails, so the count is checked first and an empty table
            // returns 0. With ids 4 and 9 the result is 9. This takes two database round trips.
            int maxCount = _context.evnerix_project_plan.Count();
            return maxCount > 0 ? _context.evnerix_project_plan.Max(t => t.id) : 0;
        }
        
        /// <summary>
        /// 最大计划项主键
        /// </summary>
        /// <returns></returns>
        public int GetItemIdMax()
        {
            // Uses the same count-then-Max pattern on the item table.
            int maxCount = _context.evnerix_project_plan_item.Count();
            return maxCount > 0 ? _context.evnerix_project_plan_item.Max(t => t.id) : 0;
        }
        
        /// <summary>
        /// 最大时间点检instructionId
        /// </summary>
        /// <returns></returns>
        public int GetTimeIdMax()
        {
            // Uses the same count-then-Max pattern on the time table.
            int maxCount = _context.evnerix_project_plan_time.Count();
            return maxCount > 0 ? _context.evnerix_project_plan_time.Max(t => t.id) : 0;
        }

        /**
         * 查询计划历史
         */
        public IEnumerable<GetAppPlan> GetPlanHistoryListByMid(int endTime, List<int> machineIDArr,int projectId, int userId)
        {
            List<GetAppPlan> tempList = new List<GetAppPlan>();
            // Only the records are loaded into a list here. The plan, item and time sets stay as
            // queries, so every FirstOrDefault call below goes back to the database.
            // An endTime of 0 sets no end to the records' creation times.
            var allRecord = _context.evnerix_project_plan_record
                .Where(record => record.status != 0 && record.projectid == projectId && (endTime == 0 || record.create_time <= endTime)).ToList();
            // Only time entries with information equal to 1 are matched. A record whose
            // plan_time_id falls outside this set gets no time entry, so its ptimeid becomes 0.
            var allTime = _context.evnerix_project_plan_time
                .Where(time => time.status != 0 && time.information == 1 && time.projectid == projectId);
            var allPlan = _context.evnerix_project_plan.Where(plan => plan.status != 0 && plan.projectid == projectId);
            var allPlanItem = _context.evnerix_project_plan_item.Where(item =>
                item.status != 0 && item.projectid == projectId);
            foreach (var item in allRecord)
            {
                // If the plan is missing or inactive, itemid falls back to 0. The record is then
                // skipped unless some item has id 0.
                int itemid = allPlan.FirstOrDefault(f => f.id == item.planid)?.itemid ?? 0;
                var gpi = allPlanItem.FirstOrDefault(f => f.id == itemid);
                var spi = allTime.FirstOrDefault(f => f.id == item.plan_time_id);
                // Records that resolve to no active item are skipped with no output.
                if (gpi != null)
                {
                    // machineIDArr must not be null, because Contains is called on it for every
                    // record that resolves to an item.
                    if (!machineIDArr.Contains(gpi.machineid))
                    {
                        continue;
                    }

                    // A record is kept only when both actual_mid and create_mid equal userId.
                    if (item.actual_mid == userId && item.create_mid == userId)
                    {
                        // Here id is the item key, unlike GetOnePlanItem where id is the plan key.
                        // The four maintain fields turn null into an empty string, and a missing
                        // time entry gives 0 for instruction_mid, instruction_time and ptimeid.
                        GetAppPlan getAppPlan = new GetAppPlan()
                        {
                            id = gpi.id,
                            type = gpi.type,
                            typeid = gpi.typeid,
                            machineid = gpi.machineid,
                            content = gpi.content,
                            remark = gpi.remark,
                            value_type = gpi.value_type,
                            mode = gpi.mode,
                            unit = gpi.unit,
                            up_limit = gpi.up_limit,
                            lower_limit = gpi.lower_limit,
                            severity_level = gpi.severity_level,
                            failure_mode = gpi.failure_mode,
                            work_instruction_url = gpi.work_instruction_url,
                            result_demo_url = gpi.result_demo_url,
                            standard_time = gpi.standard_time,
                            instruction_cycle = gpi.instruction_cycle,
                            create_time = gpi.create_time,
                            work_instruction_name = gpi.work_instruction_name,
                            planid = item.planid,
                            instruction_mid = spi?.instruction_mid ?? 0,
                            instruction_time = spi?.instruction_time ?? 0,
                            actual_mid = item.actual_mid,
                            create_mid = item.create_mid,
                            ptimeid = spi?.id ?? 0,
                            maintain_sparepart = gpi.maintain_sparepart ?? "",
                            maintain_tool = gpi.maintain_tool ?? "",
                            hit_item = gpi.hit_item ?? "",
                            maintain_method = gpi.maintain_method ?? ""
                        };

                        tempList.Add(getAppPlan);
                    }
                }
            }

            // For each ptimeid, the first entry in record load order is kept. Every record with no
            // time entry shares ptimeid 0, so those collapse into a single entry. For example,
            // ptimeids 5, 5 and 0 give two entries.
            return tempList.GroupBy(t => t.ptimeid).Select(t => t.FirstOrDefault()).ToList();
        }
    }
}
