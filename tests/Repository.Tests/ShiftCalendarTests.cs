/*
 * Covers the shift, working group, working calendar, rest type and working cost repositories on a
 * fresh project. The project has one section, two shifts and two project users. The imports take
 * parsed rows and return ret and msg; a failure gives ret 0, and the test compares the msg text as
 * it stands. Generated ids are read only after a Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Xunit;
using static Repository.Tests.OrganisationTreeTests;

namespace Repository.Tests
{
    [Collection("cfgdb")]
    public class ShiftCalendarTests
    {
        private readonly DbFixture _fx;
        public ShiftCalendarTests(DbFixture fx) { _fx = fx; }

        /// <summary>
        /// One parsed working group row for section Assembly, starting 5 January 2026, with one
        /// shift title per entry of DateList.
        /// </summary>
        private static WorkingGroupList Group(string code, string group, params string[] shifts) =>
            new WorkingGroupList { Code = code, SectionName = "Assembly", GroupName = group, StartDate = "2026-01-05", DateList = shifts.ToList() };

        [Fact]
        public void Shifts_rest_types_working_groups_calendars_and_cost()
        {
            using var scope = _fx.Scope();
            var sp = scope.ServiceProvider;
            var uow = sp.GetRequiredService<IUnitOfWork>();
            var pid = NewProject(sp, "Shifts");
            var section = new evnerix_project_section { projectid = pid, title = "Assembly", type = 1 };
            sp.GetRequiredService<IEvnerixProjectSectionRepository>().Insert(section);
            var shiftRepo = sp.GetRequiredService<IEvnerixProjectShiftRepository>();
            var day = new evnerix_project_shift { projectid = pid, title = "Day", start_time = 8 * 3600, end_time = 20 * 3600, description = "" };
            // Times are seconds from midnight. Day runs from 28800 to 72000, and Night runs from
            // 72000 to 28800, ending below its start because it crosses midnight.
            var night = new evnerix_project_shift { projectid = pid, title = "Night", start_time = 20 * 3600, end_time = 8 * 3600, description = "" };
            shiftRepo.Insert(new[] { day, night });
            sp.GetRequiredService<IEvnerixProjectUserRepository>().Insert(new[]
            {
                new evnerix_project_user { projectid = pid, mid = 501, name = "W1", work_code = "W1" },
                new evnerix_project_user { projectid = pid, mid = 502, name = "W2", work_code = "W2" },
            });
            uow.Commit();

            // Of the ids -1, Night and Day, with 0 as the second argument, only Night comes back,
            // keyed by its id; -1 matches no shift.
            Assert.Equal(new Dictionary<int, string> { [night.id] = "Night" }, shiftRepo.GetCurrentShit(new List<int> { -1, night.id, day.id }, 0));

            // Working groups from parsed rows: rows sharing a group name become one group.
            var groups = sp.GetRequiredService<IWorkingGroupRepository>();
            // Two rows naming group A become one group. The section comes from SectionName,
            // user_mids from the work codes W1 and W2 (mids 501 and 502), and shift_ids from the
            // titles Day and Night.
            Assert.Equal(1, groups.ImportGroups(new[] { Group("W1", "A", "Day", "Night"), Group("W2", "A", "Day", "Night") }, pid, 9).ret);
            var a = groups.Get(g => g.project_id == pid && g.name == "A");
            Assert.Equal((2, section.id, "501,502", $"{day.id},{night.id}", new DateTime(2026, 1, 5)), (a.interval, a.section_id, a.user_mids, a.shift_ids, a.start_date));
            // Group A already exists, so a second import of it fails with ret 0 for its single
            // row.
            var again = groups.ImportGroups(new[] { Group("W1", "A", "Day") }, pid, 9);
            Assert.Equal((0, "2,9000457"), (again.ret, again.msg));
            // The shift title Late matches no shift of the project and gets a different message.
            Assert.Equal("2,9000070", groups.ImportGroups(new[] { Group("W1", "B", "Late") }, pid, 9).msg);

            var calendars = sp.GetRequiredService<IWorkingCalendarRepository>();
            calendars.Insert(new evnerix_project_working_calendar { working_group = a.id, user_mid = 501, shift_id = day.id, date = new DateTime(2026, 1, 5), project_id = pid });
            uow.Commit();
            Assert.Equal(day.id, calendars.Get(c => c.project_id == pid && c.working_group == a.id).shift_id);

            var rests = sp.GetRequiredService<IEvnerixProjectRestTypeRepository>();
            for (var i = 0; i < 3; i++)
                rests.Insert(new evnerix_project_rest_type { projectid = pid, name = "R" + i, startTime = "12:00", endTime = "13:00", uid = "1", addTime = DateTime.Now });
            rests.Insert(new evnerix_project_rest_type { projectid = pid, name = "gone", startTime = "", endTime = "", uid = "1", addTime = DateTime.Now, status = 0 });
            uow.Commit();
            // There are 3 live rest types, since the status 0 one is excluded, so page 2 of size 2
            // holds only the last one.
            var restPage = rests.GetRestList(2, 2, pid);
            Assert.Equal(3, restPage.Total);
            Assert.Single(restPage.Data);

            // Working cost per worker group: imported once, then listed with the group's name.
            var fitters = new evnerix_project_usergroup { projectid = pid, sectionid = section.id, title = "Fitters", description = "", create_ip = "" };
            sp.GetRequiredService<IEvnerixProjectUserGroupRepository>().Insert(fitters);
            uow.Commit();
            var costs = sp.GetRequiredService<IEvnerixProjectWorkingCostRepository>();
            Assert.Equal(1, costs.ImportData(new[] { new ImportWorkingCost { usergroup_name = "Fitters", work_cost = 12.5m } }, pid, 9).ret);
            // Fitters already has a cost, so the second import is refused and the first value
            // stays.
            Assert.Equal("2,1000018", costs.ImportData(new[] { new ImportWorkingCost { usergroup_name = "Fitters", work_cost = 1m } }, pid, 9).msg);
            // No user group in this project is named Nobody.
            Assert.Equal("2,9000034", costs.ImportData(new[] { new ImportWorkingCost { usergroup_name = "Nobody", work_cost = 1m } }, pid, 9).msg);
            // Filtered by the group's id, the result carries the group's name, its section, and
            // the 12.5 from the first import.
            var cost = Assert.Single(costs.GetData(new RequestSearchWorkingCost { usergroup_id = fitters.id, page = 1, pagesize = 10 }, pid).Data);
            Assert.Equal(("Fitters", section.id, 12.5m), (cost.usergroup_name, cost.sectionid, cost.work_cost));
        }
    }
}
