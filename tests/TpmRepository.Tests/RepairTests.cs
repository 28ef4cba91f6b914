/*
 * These tests cover the repair side: fault-type import and listing, repair lookups, cooperate
 * reasons, repair report levels, the repeat-time setting, and paged machine checks. Fault types
 * and their child contents are built in order, and their ids feed the repair row and the listings.
 * Import errors come back in msg as "row,code" pairs joined by ";", with data rows counted from 2.
 */
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;

namespace TpmRepository.Tests
{
    [Collection("tpmdb")]
    public class RepairTests
    {
        private readonly DbFixture _fx;
        public RepairTests(DbFixture fx) { _fx = fx; }

        [Fact]
        public void Repairs_fault_types_and_checks()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var o = DbFixture.NewOrg(sp);
            var db = sp.GetRequiredService<ApiTpmDbContext>();
            var mtype = new evnerix_project_machine_type { projectid = o.Pid, title = "Lathe", status = 1 };
            db.evnerix_project_machine_type.Add(mtype);
            db.SaveChanges();

            // Fault types: import checks machine type and kind, adds a repeated title once, then refuses it.
            var faults = sp.GetRequiredService<IFaultTypeRepository>();
            // Local factory for one import row. By default it uses the kind string that maps to
            // fault_type 1 and the machine type "Lathe" created above.
            FaultTypeList F(string title, string kind = "失效模式", string type = "Lathe") => new FaultTypeList { MachineChildType = type, FaultType = kind, title = title, description = "d" };
            // The third row repeats "Spindle" within the same batch and is added only once.
            Assert.Equal((1, "1"), ((int, string))(faults.ImportFaultType(new[] { F("Spindle"), F("Coolant", "失效原因"), F("Spindle") }, o.Pid, 9) is var r ? (r.ret, r.msg) : default));
            // Row 2 repeats a saved title, row 3 names an unknown machine type "Mill", and row 4
            // an unknown kind "?". Each is refused with its own code.
            Assert.Equal("2,9000119;3,9000040;4,9000053", faults.ImportFaultType(new[] { F("Spindle"), F("X", type: "Mill"), F("Y", "?") }, o.Pid, 9).msg);
            var types = db.evnerix_project_machine_fault.Where(f => f.projectid == o.Pid).OrderBy(f => f.id).ToList();
            // The second kind string maps to fault_type 2.
            Assert.Equal(new[] { (1, "Spindle"), (2, "Coolant") }, types.Select(f => (f.fault_type, f.title)));
            foreach (var (parent, title) in new[] { (types[0], "Bearing"), (types[1], "Pump") })
                db.evnerix_project_machine_fault.Add(new evnerix_project_machine_fault { projectid = o.Pid, typeid = mtype.id, parentid = parent.id, title = title });
            db.SaveChanges();
            // Page 1 of size 1: Total still counts both child contents, while Data holds only one.
            var modes = faults.GetPagedInvalidMode(mtype.id, o.Pid, 1, 1);
            Assert.Equal(2, modes.Total);
            Assert.Equal(("Bearing", "Spindle"), (modes.Data.Single().faultcontents, modes.Data.Single().faulttype));

            // Each fault type lists only its own contents.
            var repairs = sp.GetRequiredService<IRepairRepository>();
            var list = repairs.GetFaultTypeList(mtype.id, o.Pid).ToList();
            // "Pump" belongs to "Coolant", so "Spindle" lists only "Bearing".
            Assert.Equal("Bearing", list.Single(t => t.faulttype == "Spindle").faultcontentlist.Single().faultcontent);
            Assert.Equal("Pump", list.Single(t => t.faulttype == "Coolant").faultcontentlist.Single().faultcontent);

            var u = new evnerix_user { realname = "Ann", nickname = "a", status = 1 };
            db.evnerix_user.Add(u);
            var repair = new evnerix_project_repair { projectid = o.Pid, machineid = o.Machine, mid = 501, status = 2, faultid = types[0].id, remark = "noise", add_repairmid = "501" };
            db.evnerix_project_repair.Add(repair);
            db.evnerix_project_repair_cooperate_reason.AddRange(new evnerix_project_repair_cooperate_reason { projectid = o.Pid, language = 1, reason = "Busy" }, new evnerix_project_repair_cooperate_reason { projectid = o.Pid, language = 0, reason = "忙" });
            db.SaveChanges();
            // The id string resolves to the user's realname, not the nickname.
            Assert.Equal("Ann", repairs.GetUserNames(new[] { u.id.ToString() }));
            var level = repairs.LevelByRepair(repair.id, o.Pid);
            Assert.Equal((o.Machine, "noise", o.Pid), (level.machineid, level.remark, level.projectid));
            // Language 1 selects only the reason stored with language 1.
            Assert.Equal("Busy", repairs.GetCooperateReasonList(o.Pid, 1).Single().reason);

            var reports = sp.GetRequiredService<IRepairReportRepository>();
            Assert.True(reports.AddLevels(new RequestSetLevel { level = 1, machinelevel = "1", usergroup = new[] { o.Group } }, o.Pid) > 0);
            // The level's title is the name of the configured group.
            Assert.Equal(("G", 1), (reports.GetSetLevels(1, o.Pid).Single().title, reports.GetSetLevels(1, o.Pid).Single().level));
            Assert.Equal(new[] { 501 }, reports.ListLevelUser(o.Pid, 1, 1));
            reports.SetMessageRepeatTime("15");
            // This setting uses the key "message_repeat_time", separate from the plan key
            // "message_plan_time".
            Assert.Equal("15", db.evnerix_system_config.Single(c => c.key == "message_repeat_time" && c.status == 1).value);

            // Checks: newest first, fields carried to the page.
            db.evnerix_project_check.AddRange(new evnerix_project_check { projectid = o.Pid, check_code = "C1", duty_mid = 501, create_time = 100, machineid = o.Machine },
                new evnerix_project_check { projectid = o.Pid, check_code = "C2", duty_mid = 501, create_time = 200, machineid = o.Machine, sectionid = o.Station, this_machine_status = 2 });
            db.SaveChanges();
            var checkRepo = sp.GetRequiredService<IProjectCheckRepository>();
            // All filters are 0 with a page of size 1. C2 comes first because its create_time 200
            // is newer than C1's 100.
            var checks = checkRepo.GetPagedMachineChecks(0, 0, 0, o.Pid, 1, 1);
            Assert.Equal(2, checks.Total);
            Assert.Equal(("C2", o.Machine), (checks.Data.Single().check_code, checks.Data.Single().machineid));
            // Machine status, machine type and section filter the page and its total.
            Assert.Equal("C2", Assert.Single(checkRepo.GetPagedMachineChecks(2, 0, o.Station, o.Pid).Data).check_code);
            // Machine type 99 matches nothing, so the total is 0.
            Assert.Equal(0, checkRepo.GetPagedMachineChecks(0, 99, 0, o.Pid).Total);
        }
    }
}
