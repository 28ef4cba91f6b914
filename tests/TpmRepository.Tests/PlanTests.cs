/*
 * These tests cover plan import in the sheet layout and the SKF layout, and the plan items and
 * schedule times it produces. They also cover id maxima, per-user history, sign-ins, report levels
 * and the repeat-time setting. Import results report errors as "row,code" in msg, with data rows
 * counted from 2. Refused imports must leave nothing behind: the final item list holds only the
 * two accepted items.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;

namespace TpmRepository.Tests
{
    [Collection("tpmdb")]
    public class PlanTests
    {
        private readonly DbFixture _fx;
        public PlanTests(DbFixture fx) { _fx = fx; }

        /// <summary>
        /// Builds a sheet row for the fixture's station path and machine "M1", with date_rang 1 and
        /// a 30-unit cycle. The responsible name "Tom" resolves to user 501.
        /// </summary>
        private static LevelPlanTemplate Row(string content, string first = "2026-01-01") => new LevelPlanTemplate
        {
            sections = new List<string> { "F", "L", "S" }, machine = "M1", content = content, mode = 1, value_type = 1,
            standard_time = 10, instruction_cycle = 30, date_rang = 1, first_instruction_time = first, name = "Tom", remark = "r"
        };

        [Fact]
        public void Plan_import_items_times_signs_levels_and_repeat_time()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var o = DbFixture.NewOrg(sp);
            var plans = sp.GetRequiredService<IPlanRepository>();

            var ok = plans.ImportLevelPlanList(new[] { Row("Oil") }, o.Pid, 9, 3);
            // A clean single-row import gives ret 1 and msg "1".
            Assert.Equal((1, "1"), (ok.ret, ok.msg));
            // The same item again is refused on its row (row 2 of the sheet).
            var dup = plans.ImportLevelPlanList(new[] { Row("Oil") }, o.Pid, 9, 3);
            Assert.Equal((0, "2,9200303"), (dup.ret, dup.msg));
            // A missing first time is refused.
            Assert.Equal("2,9200300", plans.ImportLevelPlanList(new[] { Row("Belt", "") }, o.Pid, 9, 3).msg);
            // A zero cycle is refused on its row.
            var noCycle = Row("Wax");
            noCycle.instruction_cycle = 0;
            // `is var nc` only binds the result so that ret and msg can be compared as one tuple.
            Assert.Equal((0, "2,9200302"), plans.ImportLevelPlanList(new[] { noCycle }, o.Pid, 9, 3) is var nc ? (nc.ret, nc.msg) : default);

            // SKF layout: machine by id, count of times (date_rang 3).
            var skf = plans.ImportLevelPlanListSkf(new[] { new LevelPlanListSkf { machine = o.Machine, content = "Grease", mode = 1, value_type = 1, standard_time = 5, instruction_cycle = 7, date_rang = 3, instruction_time = "4", first_instruction_time = "2026-02-01", name = "Tom", maintain_sparepart = "", maintain_tool = "" } }, o.Pid, 9, 3);
            Assert.Equal(1, skf.ret);
            // A refused last row fails the whole SKF import, so the row before it is not saved either.
            var wax = new LevelPlanListSkf { machine = o.Machine, content = "Wax", mode = 1, value_type = 1, standard_time = 5, instruction_cycle = 7, date_rang = 3, instruction_time = "2", first_instruction_time = "2026-02-01", name = "Tom", maintain_sparepart = "", maintain_tool = "" };
            // The second row has machine -1, so the import fails and the valid "Wax" row before it
            // is not kept.
            Assert.Equal(0, plans.ImportLevelPlanListSkf(new[] { wax, new LevelPlanListSkf { machine = -1, content = "Mop" } }, o.Pid, 9, 3).ret);

            var items = sp.GetRequiredService<IPlanItemRepository>().GetOnePlanItem(0, o.Pid).OrderBy(i => i.id).ToList();
            // The duplicate "Oil", "Belt", the zero-cycle "Wax" and the SKF "Wax" were all
            // refused, so only two items exist.
            Assert.Equal(new[] { "Oil", "Grease" }, items.Select(i => i.content));
            Assert.Equal("501", items[0].instruction_mid);
            // The first time is stored as Unix seconds in string form.
            Assert.Equal(UnixTimeHelper.ConvertDataTimeLong(new System.DateTime(2026, 1, 1)).ToString(), items[0].first_instruction_time);

            // Daily plan over a year every 30 days: 13 times; the SKF plan has 4, a week apart.
            var jan = (int)UnixTimeHelper.ConvertDataTimeLong(new System.DateTime(2026, 1, 1));
            // The window spans 366 days from the first plan's start.
            var times = sp.GetRequiredService<IPlanTimeRepository>().GetPlanInfoByTime(jan, jan + 366 * 86400, o.Pid).ToList();
            // The daily plan falls at day offsets 0, 30, …, 360, which is 13 times inside 366
            // days, plus the 4 SKF times, making 17.
            Assert.Equal(17, times.Count);
            Assert.Equal(4, times.Count(t => t.planid == items[1].id));
            Assert.All(times, t => Assert.Equal(501, t.mid));
            Assert.Equal(o.Machine, times[0].machineid);

            // Ids run on from the table's maximum; history lists the done times of the user.
            var itemRepo = sp.GetRequiredService<IPlanItemRepository>();
            // Both maxima equal the ids of the last item inserted, the SKF one.
            Assert.Equal((items[1].id, items[1].itemid), (itemRepo.GetPlanIdMax(), itemRepo.GetItemIdMax()));
            var db0 = sp.GetRequiredService<ApiTpmDbContext>();
            var done = db0.evnerix_project_plan_time.First(t => t.planid == items[0].id);
            // Marks one of Oil's times as done before a record by user 501 is attached to it.
            done.information = 1;
            db0.evnerix_project_plan_record.Add(new Evnerix.Middlelayer.Repository.Entities.evnerix_project_plan_recordEx { projectid = o.Pid, planid = items[0].id, plan_time_id = done.id, itemid = items[0].itemid, actual_mid = 501, create_mid = 501, value = "ok", create_time = 100 });
            db0.SaveChanges();
            var history = Assert.Single(itemRepo.GetPlanHistoryListByMid(0, new List<int> { o.Machine }, o.Pid, 501));
            Assert.Equal(("Oil", done.id, done.instruction_time), (history.content, history.ptimeid, history.instruction_time));
            // Another user sees no history.
            Assert.Empty(itemRepo.GetPlanHistoryListByMid(0, new List<int> { o.Machine }, o.Pid, 502));
            // A first argument of 99 also filters the history out.
            Assert.Empty(itemRepo.GetPlanHistoryListByMid(99, new List<int> { o.Machine }, o.Pid, 501));

            Assert.True(plans.InsertPlanSign(new Evnerix.Middlelayer.Repository.Entities.evnerix_project_plan_sign_ex { create_mid = 501, machine_id = o.Machine, create_time = UnixTimeHelper.GetNow(), projectid = o.Pid }));
            Assert.Single(plans.GetTodayPlanSigns(o.Machine, 501, o.Pid));
            // Today's sign-ins are per user, so user 502 has none.
            Assert.Empty(plans.GetTodayPlanSigns(o.Machine, 502, o.Pid));
            Assert.Single(plans.GetPlanSigns(0, o.Pid));

            var db = sp.GetRequiredService<ApiTpmDbContext>();
            db.evnerix_project_plan_report_level.Add(new evnerix_project_plan_report_level { project_id = o.Pid, level = 2, mode = 1, usergroup_id = o.Group });
            db.SaveChanges();
            var reports = sp.GetRequiredService<IPlanReportRepository>();
            // Only the level-2 row added just above has mode 1.
            var level = Assert.Single(reports.GetSetLevelInfoList(1, o.Pid));
            Assert.Equal((2, "G"), (level.level, level.title));
            // The users returned are those of the level's group, which holds only user 501.
            Assert.Equal(new[] { 501 }, reports.ListLevelUser(o.Pid, 2, 1));
            reports.SetMessageRepeatTime("45");
            reports.SetMessageRepeatTime("60");
            // After the second call exactly one active row exists, and it holds the last value.
            Assert.Equal("60", db.evnerix_system_config.Single(c => c.key == "message_plan_time" && c.status == 1).value);
        }
    }
}
