/*
 * One long test drives the andon repositories against a shared test database, covering exception
 * types, processes, andon records, handling rights, the working-group check, plans, station
 * configuration and OEE rows. Every step shares one service scope, one project from the fixture
 * and one DbContext. Rows are written straight through the DbContext and read back through the
 * repositories. The steps must run in order: the exception leaf id, the process code and the andon
 * rows made early are what the later steps look up. Writes made through repositories are only
 * visible after IUnitOfWork.Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;

namespace TpmRepository.Tests
{
    /// <summary>
    /// Tests in the "tpmdb" xUnit collection do not run in parallel and share one DbFixture
    /// instance.
    /// </summary>
    [Collection("tpmdb")]
    public class AndonTests
    {
        private readonly DbFixture _fx;
        /// <summary>
        /// xUnit injects the collection's shared fixture here.
        /// </summary>
        public AndonTests(DbFixture fx) { _fx = fx; }

        [Fact]
        public void Andon_types_process_info_handling_plans_and_oee()
        {
            // Disposing the scope at the end of the test releases the scoped DbContext and
            // repositories.
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            // Queries below filter on o.Pid. User 501, group "G", machine "M1" and station path
            // "F-L-S" are the fixture's data that later asserts expect.
            var o = DbFixture.NewOrg(sp);
            var db = sp.GetRequiredService<ApiTpmDbContext>();
            // The process name "P1" and code "PC1" here are what the level-2 exception import
            // resolves, and they come back on the tree leaf.
            db.evnerix_andon_process.Add(new evnerix_andon_process { projectid = o.Pid, name = "P1", code = "PC1", creator = 501 });
            db.evnerix_project_plan_report_level.Add(new evnerix_project_plan_report_level { project_id = o.Pid, level = 1, mode = 0, usergroup_id = o.Group, process_code = "PC1" });
            db.evnerix_project_plan_report.Add(new evnerix_project_plan_report { projectid = o.Pid, mode = 0, type = 1, start_level = 1, space_time = 5, process_code = "PC1" });
            db.SaveChanges();

            // Exception types: level 1, then level 2 under it with process and user group.
            var types = sp.GetRequiredService<IEvnerixAndonExpectionTypeRepository>();
            // The import result carries ret 1 when the rows are accepted.
            Assert.Equal(1, types.ImportAndonExpection(new[] { new ImportAndonExpection { level = 1, name = "Quality" } }, o.Pid).ret);
            Assert.Equal(1, types.ImportAndonExpection(new[] { new ImportAndonExpection { level = 2, name = "Scratch", parent_name = "Quality", process = "P1", usergroup_name = "G", errorlevel = 2 } }, o.Pid).ret);
            // A level-2 row whose parent name matches no level-1 type gives ret 0.
            Assert.Equal(0, types.ImportAndonExpection(new[] { new ImportAndonExpection { level = 2, name = "Dent", parent_name = "None" } }, o.Pid).ret);
            var root = Assert.Single(types.GetTreeData("", o.Pid));
            var leaf = Assert.Single(root.children);
            // The leaf's process_code "PC1" was resolved from the imported process name "P1".
            Assert.Equal(("Quality", "Scratch", "PC1", "P1", "G"), (root.label, leaf.title, leaf.process_code, leaf.process_name, leaf.usergroup_name));
            Assert.Equal(("Quality", "Scratch"), (leaf.first, leaf.second));
            // The ids come back in the order root first, then its child.
            Assert.Equal(new[] { root.id, leaf.id }, types.GetAllExpectionlevel(root.id, o.Pid));

            var process = sp.GetRequiredService<IEvnerixAndonProcessRepository>().GetAndonProcessData("", o.Pid, 1, 10).Data.Single();
            // The node is the name of the group configured on the level-1 report level, and
            // creator_name resolves creator 501.
            Assert.Equal(("G", "Tom", "1_1"), (process.node, process.creator_name, process.Time.Single()));

            // Work orders A<today>_1, _2; info page with names and durations.
            var infos = sp.GetRequiredService<IEvnerixAndonInfoRepository>();
            // This is generated before any andon row exists, so the counter starts at _1.
            var wo = infos.WorkOrderGenerator(o.Pid);
            Assert.Equal("A" + DateTime.Now.ToString("yyyyMMdd") + "_1", wo);
            var now = UnixTimeHelper.GetNow();
            // a1 stores the first work order, so the next call after saving moves on to _2.
            var a1 = new evnerix_andon_info { projectid = o.Pid, machine = o.Machine, station = o.Station, expection_type = leaf.id, status = (int)AndonState.Created, creator = 501, create_time = now - 600, work_order = wo, process_code = "PC1" };
            var a2 = new evnerix_andon_info { projectid = o.Pid, machine = o.Machine, station = o.Station, expection_type = leaf.id, status = (int)AndonState.Cancel, creator = 501, create_time = now - 7200, handle_time = now - 3600, complete_time = now - 1800, approve_time = now - 1800 };
            db.evnerix_andon_info.AddRange(a1, a2);
            db.SaveChanges();
            Assert.EndsWith("_2", infos.WorkOrderGenerator(o.Pid));
            var data = infos.GetData(new RequestAndon { page = 1, pagesize = 10, section = o.Station }, o.Pid);
            // Both rows are on o.Station, so the section filter keeps them both.
            Assert.Equal(2, data.Total);
            var d2 = data.Data.Single(d => d.id == a2.id);
            Assert.Equal(("Quality", "Scratch", "G", "M1", "F-L-S", "Tom"), (d2.expection1, d2.expection2, d2.usergroup_name, d2.machine_name, d2.station_name, d2.creator_name));
            // For a2, created at now-7200, handled at now-3600 and completed at now-1800: total
            // 7200-1800=5400, unresponded 7200-3600=3600, unhandled 3600-1800=1800. cost_time
            // holds the raw 5400 seconds.
            Assert.Equal((UnixTimeHelper.GetTimeBySecond(5400), UnixTimeHelper.GetTimeBySecond(3600), UnixTimeHelper.GetTimeBySecond(1800), 5400), (d2.andon_cost_time, d2.unresponse_time, d2.unhandle_time, d2.cost_time));
            // Only a1 is Created; a2 is Cancel.
            Assert.Equal(1, infos.GetCountByType(AndonState.Created, o.Pid));
            // The window from now-9000 to now covers both create times (now-600 and now-7200).
            Assert.Equal(2, infos.GetCostTimeByMachineid(new RequestAndon { machine = o.Machine, starttime = now - 9000, endtime = now }, o.Pid).andon_count);

            // Handling: only the configured group may complete; the unit of work saves it.
            // Ann is also in another project with another group; her group in this project decides.
            int ann = o.Pid * 10, bob = ann + 1;
            // Saved on its own first, so this other-project row for ann is inserted before her row
            // in this project.
            db.evnerix_project_user.Add(new evnerix_project_user { projectid = o.Pid + 100000, mid = ann, name = "Ann", status = 1, usergroupid = (o.Group + 1000).ToString() });
            db.SaveChanges();
            db.evnerix_project_user.Add(new evnerix_project_user { projectid = o.Pid, mid = ann, name = "Ann", status = 1, usergroupid = o.Group.ToString() });
            db.evnerix_project_user.Add(new evnerix_project_user { projectid = o.Pid, mid = bob, name = "Bob", status = 1, usergroupid = (o.Group + 1000).ToString() });
            db.SaveChanges();
            // bob belongs to group o.Group+1000, which no report level names, so completing is
            // refused.
            Assert.ThrowsAny<Exception>(() => infos.HandleAndon(new RequestHandleAndon { id = a1.id, type = (int)AndonState.Complete }, o.Pid, 1, bob));
            // Discards whatever the refused call left tracked, so the later commit saves only
            // ann's handling.
            db.ChangeTracker.Clear();
            Assert.True(infos.HandleAndon(new RequestHandleAndon { id = a1.id, type = (int)AndonState.Complete, remark = "ok" }, o.Pid, 1, ann));
            sp.GetRequiredService<IUnitOfWork>().Commit();
            var saved = db.evnerix_andon_info.AsEnumerable().Single(a => a.id == a1.id);
            Assert.Equal(((int)AndonState.Complete, ann, "ok"), (saved.status, saved.handler, saved.remark));
            // The handling adds a detail row that records the handler's name.
            Assert.Equal("Ann", db.evnerix_andon_info_detail.Single(d => d.andon_id == a1.id).user);

            // Process check: user and machine in a working group of the group's section.
            var grp = db.evnerix_project_usergroup.Single(g => g.id == o.Group);
            // grp is tracked, so this change is written by the SaveChanges below together with the
            // working group.
            grp.sectionid = o.Station;
            var wg = new evnerix_project_working_group { project_id = o.Pid, section_id = o.Station, name = "W", start_date = DateTime.Now.AddDays(-1), status = 1 };
            db.evnerix_project_working_group.Add(wg);
            db.SaveChanges();
            var check = sp.GetRequiredService<IEvnerixAndonProcessRepository>();
            // No user is linked to the working group yet.
            Assert.False(check.CheckInfo(o.Pid, 501, o.Group, o.Machine));
            db.evnerix_project_working_relation_user.Add(new evnerix_project_working_relation_user { projectid = o.Pid, workgroup_id = wg.id, employ = 501, status = 1 });
            // The machine must be in the person's working group, not in another group of the project.
            db.evnerix_project_working_relation_machine.Add(new evnerix_project_working_relation_machine { projectid = o.Pid, workgroup_id = wg.id + 1000, machine = o.Machine, status = 1 });
            db.SaveChanges();
            Assert.False(check.CheckInfo(o.Pid, 501, o.Group, o.Machine));
            db.evnerix_project_working_relation_machine.Add(new evnerix_project_working_relation_machine { projectid = o.Pid, workgroup_id = wg.id, machine = o.Machine, status = 1 });
            db.SaveChanges();
            // Both the user and the machine are now active in the same working group of the
            // group's section.
            Assert.True(check.CheckInfo(o.Pid, 501, o.Group, o.Machine));

            // Plans and station configuration go through the base repository.
            var plans = sp.GetRequiredService<IEvnerixAndonPlan>();
            plans.Insert(new evnerix_andon_plan { projectid = o.Pid, machine = o.Machine, expectionid = leaf.id, start = now, end = now + 60, content = "PM" });
            var stations = sp.GetRequiredService<IEvnerixAndonStationConfigRepository>();
            stations.Insert(new evnerix_andon_station_config { project_id = o.Pid, machine_id = o.Machine, qualified_time = 1.5 });
            // Neither Insert is visible to GetList or Get until this commit.
            sp.GetRequiredService<IUnitOfWork>().Commit();
            Assert.Equal("PM", plans.GetList(p => p.projectid == o.Pid).Single().content);
            Assert.Equal(1.5, stations.Get(s => s.project_id == o.Pid).qualified_time);

            // OEE rows of the sections inside the window, time-rate only.
            var t0 = new DateTime(2026, 5, 1, 8, 0, 0);
            db.evnerix_project_auto_calculation_data_hour_ttl.AddRange(
                new evnerix_project_auto_calculation_data_ttlEx { section = o.Station, ratetype = RateTypeEnum.时效, starttime = t0, endtime = t0.AddHours(1) },
                new evnerix_project_auto_calculation_data_ttlEx { section = o.Station, ratetype = RateTypeEnum.时效, starttime = t0.AddHours(5), endtime = t0.AddHours(6) },
                new evnerix_project_auto_calculation_data_ttlEx { section = o.Station + 1000, ratetype = RateTypeEnum.时效, starttime = t0, endtime = t0.AddHours(1) });
            db.SaveChanges();
            // The second row starts outside the window and the third is in another section, so
            // only the first is returned.
            Assert.Single(infos.GetOee(t0, t0.AddHours(2), new List<int> { o.Station }));
        }
    }
}
