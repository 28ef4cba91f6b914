/*
 * Two queries over the helper's shared _context. The first lists overdue plan times for one
 * project and status, joined with their plan and plan item. The second finds which users of the
 * given sections' work groups are on shift at a given Unix time, using the working relation,
 * calendar and shift tables. Both materialise their rows with ToList before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data.Tpm;

namespace Evnerix.Schedule.TpmModule
{
    public partial class AutoSyncTpmPlanHelper
    {
        /// <summary>
        /// 超时计划：状态为status、指令时间早于time且未完成(information != 1)的计划时间，带计划的设备、周期与项目的模式
        /// </summary>
        private IEnumerable<PlanAppItemList> GetTimeOutPlanList(int status, int time, int projectId)
        {
            // Inner joins drop times whose plan or item row is missing, and only active plans
            // (p.status == 1) are kept; a time whose information is null passes the != 1 test.
            return (from t in _context.evnerix_project_plan_time
                    join p in _context.evnerix_project_plan on t.planid equals p.id
                    join i in _context.evnerix_project_plan_item on p.itemid equals i.id
                    where t.projectid == projectId && t.status == status && t.instruction_time < time && t.information != 1 && p.status == 1
                    select new PlanAppItemList
                    {
                        planid = p.id,
                        timeid = t.id,
                        machineid = p.machineid,
                        instruction_mid = t.instruction_mid.ToString(),
                        instruction_time = t.instruction_time,
                        mode = i.mode,
                        instruction_cycle = p.instruction_cycle,
                        information = t.information
                    }).ToList();
        }

        /// <summary>
        /// 工位(sectionIds)班组中time时在班的人员：工作日历当天有排班，且班次覆盖time(0-0为全天，结束不晚于开始为跨天，前一天的跨天班次覆盖到当天结束时间)
        /// </summary>
        private IEnumerable<int> ListAllMidArrBySectionIDArr(List<int> sectionIds, int time)
        {
            var mids = new List<int>();
            // Round-trips through a date string to get local midnight of time's day; dayStart is
            // that midnight in Unix seconds, e.g. 32400 seconds before a 09:00 time.
            var date = DateTime.Parse(UnixTimeHelper.ConvertIntDate(time));
            var dayStart = UnixTimeHelper.GetUnixByDate(date.ToShortDateString(), 0);
            // Yesterday's calendar rows are loaded as well, for shifts that run past midnight into
            // today.
            var yesterday = date.AddDays(-1);
            var relations = _context.evnerix_project_working_relation_machine.Where(r => sectionIds.Contains(r.station) && r.status == 1).ToList();
            foreach (var relation in relations)
            {
                var employs = relation.employsSplit;
                // One calendar query runs per relation, limited to the users that the relation's
                // employsSplit lists.
                var calendars = _context.evnerix_project_working_calendar.Where(c => c.working_group == relation.workgroup_id && c.status == 1 && (c.date == date || c.date == yesterday) && employs.Contains(c.user_mid)).ToList();
                foreach (var calendar in calendars)
                {
                    var shift = _context.evnerix_project_shift.FirstOrDefault(s => s.id == calendar.shift_id && s.status == 1);
                    if (shift == null) continue;
                    if (calendar.date != date)
                    {
                        // A row from yesterday counts only for a cross-midnight shift (end not
                        // later than start) whose end today has not yet passed; e.g. a 22:00–06:00
                        // shift covers 05:00 because dayStart+21600 ≥ dayStart+18000.
                        if (shift.end_time <= shift.start_time && dayStart + shift.end_time >= time)
                        {
                            mids.Add(calendar.user_mid);
                        }
                        continue;
                    }
                    // For today's rows an overnight end moves to the next day: start 79200 and end
                    // 21600 give end 108000, so 23:00 (82800) is covered.
                    var end = shift.end_time <= shift.start_time ? shift.end_time + 86400 : shift.end_time;
                    // A 0–0 shift covers the whole day without any time check.
                    if ((shift.start_time == 0 && shift.end_time == 0) || (dayStart + shift.start_time <= time && dayStart + end >= time))
                    {
                        mids.Add(calendar.user_mid);
                    }
                }
            }
            // A user found through several relations or calendar rows appears only once.
            return mids.Distinct();
        }
    }
}
