/*
 * Runs the alarm, yield, tool, counter, program and retrospect repositories against a database
 * through the members imported from DapperFixture, and checks what they read, count, page and
 * update. Each test first deletes the rows under its own machine ids (9301, 9401/9402, 9501) and
 * then seeds them, so a rerun starts from the same data; the location alarm table is cleared by
 * project instead. Every repository is built with the fixture's Cid and Pid. The assertions fix
 * both the filters (machine lists, windows, status and type codes) and the row order the queries
 * return, so a change to a WHERE or ORDER BY clause shows up here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Dapper.SearchCondition;
using Xunit;
using static DapperTests.DapperFixture;

namespace DapperTests
{
    /// <summary>
    /// Tests in the "Dapper910" collection share one DapperFixture, and xUnit runs them one after
    /// another, so the shared tables are never seeded by two tests at once.
    /// </summary>
    [Collection("Dapper910")]
    public class AlarmEventTests
    {
        public AlarmEventTests(DapperFixture fx)
        {
        }

        [Fact]
        public void CncAlarmsAndParameterExceptions_FaultMarksCountsAndPages()
        {
            Exec("DELETE FROM CNC_AlarmAnalysresult WHERE source = 9301");
            // Four rows for source 9301: two E1 alarms, one E2, and one E3 whose end value is
            // seeded before its start.
            Exec("INSERT INTO CNC_AlarmAnalysresult (code, source, Stime, Etime, `set`, level, message) VALUES (@c, 9301, @s, @e, 'spindle', 1, @msg)", new[]
            {
                new { c = "E1", s = T(8), e = T(9), msg = "overload" }, new { c = "E1", s = T(10), e = T(10, 30), msg = "overload" },
                new { c = "E2", s = T(11), e = T(11, 10), msg = "door" }, new { c = "E3", s = T(9), e = T(8), msg = "inverted" },
            });
            var alarms = new AlarmAnalysResultRepository(Cid, Pid);
            // UpdateFaults writes the fault texts onto every E1 row of source 9301 and returns the
            // number of rows changed, which is 2.
            Assert.Equal(2, alarms.UpdateFaults(9301, "E1", "content", "reason", "solution", "remark", 1));

            var all = alarms.GetCncAlarmAnalysResults(new[] { 9301 }).ToList();
            // The E3 row, seeded with message "inverted", is not returned. E2 comes before the two
            // E1 rows.
            Assert.Equal(new[] { "E2", "E1", "E1" }, all.Select(a => a.code));
            // FaultContent comes from UpdateFaults. FaultType is the seeded `set` column, so the
            // two are read from different places.
            Assert.All(all.Where(a => a.code == "E1"), a => Assert.Equal(("content", "spindle"), (a.FaultContent, a.FaultType)));
            Assert.Equal(3, alarms.GetCncAlarmCount(new[] { 9301 }, T(8), T(12)).Result.Count());
            // An empty machine array gives an empty result instead of results for every machine.
            Assert.Empty(alarms.GetCncAlarmCount(new int[0], T(8), T(12)).Result);
            Assert.Equal("E2", alarms.MachineLastAlarmCode(9301));

            // AlarmCode "E" matches all three returned codes. With a page size of 2, the total is
            // 3 but the page holds only 2 rows.
            var paged = alarms.GetPagedAlarmAnalysResults(new Pagination(1, 2), new CncAlarmAnalysResultCondition { MachinIds = new[] { 9301 }, STime = T(8), ETime = T(12), AlarmCode = "E" });
            Assert.Equal((3, 2), (paged.Key.TotalItemCount, paged.Value.Count));
            // Status "2" selects the codes marked by UpdateFaults and returns E1 as one grouped
            // row whose AlertTimes counts its two alarms. Status "1" in the next line returns the
            // unmarked E2.
            var marked = alarms.GetPagedAlarmAnalysResultsForEdit(new Pagination(1, 10), new CncAlarmAnalysResultCondition { MachinIds = new[] { 9301 }, Status = "2" });
            Assert.Equal(("E1", 2), (marked.Value.Single().code, marked.Value.Single().AlertTimes));
            Assert.Equal("E2", alarms.GetPagedAlarmAnalysResultsForEdit(new Pagination(1, 10), new CncAlarmAnalysResultCondition { MachinIds = new[] { 9301 }, Status = "1" }).Value.Single().code);
            Assert.Equal(2, alarms.GetNoPagedCncExceptionParamsSates(new CncAlarmAnalysResultCondition { MachinIds = new[] { 9301 }, STime = T(8), ETime = T(12) }).Count);

            Exec("DELETE FROM CNC_ExceptionParamsSate WHERE MachineId = 9301");
            // Seeded types are 2, 3, 2, 2; Closed is 0, 0, 1, 0; TotalSecond is 600, 60, 60, 0.
            // The last row starts and ends at the same value.
            Exec("INSERT INTO CNC_ExceptionParamsSate (MachineId, Spindle, StartTime, EndTime, Type, `Values`, Uplimit, TotalSecond, Closed) VALUES (9301, 1, @s, @e, @t, 120, 100, @sec, @c)", new[]
            {
                new { s = T(8), e = T(8, 10), t = 2, sec = 600, c = 0 }, new { s = T(9), e = T(9, 1), t = 3, sec = 60, c = 0 },
                new { s = T(10), e = T(10, 1), t = 2, sec = 60, c = 1 }, new { s = T(11), e = T(11), t = 2, sec = 0, c = 0 },
            });
            var exceptions = new ExceptionParamsSateRepository(Cid, Pid);
            // Three of the seeded rows are open (Closed = 0), and the call returns two of them.
            Assert.Equal(2, exceptions.GetCncExceptionParamsSates(new[] { 9301 }).Count());
            // ErrType 2 narrows the result to rows typed 2. The total of 2 and Values 120 read
            // back from that page.
            var condition = new ExceptionParamCondition { MachinIds = new[] { 9301 }, StartTime = T(8), EndTime = T(12), ErrType = 2 };
            var page = exceptions.GetPagedCncExceptionParamsSates(new Pagination(1, 10), condition);
            Assert.Equal((2, 120), (page.Key.TotalItemCount, page.Value.First().Values));
            Assert.Equal(2, exceptions.GetNoPagedCncExceptionParamsSates(condition).Count);
            condition.BigSmall = 1;
            condition.BigSmallSpan = 300;
            // With BigSmall 1 and BigSmallSpan 300, only the 600-second row remains of the type-2
            // rows; the 60- and 0-second rows are dropped.
            Assert.Equal(600, exceptions.GetPagedCncExceptionParamsSates(new Pagination(1, 10), condition).Value.Single().TotalSecond);
        }

        [Fact]
        public void LocationAlarmsAndYields_InsertUpdateQueryAndLosses()
        {
            var alarms = new LocationAlarmRepository(Cid, Pid);
            // Location alarms are cleared by project, not by machine, so this test owns every
            // alarm row of Pid.
            Exec("DELETE FROM evnerix_location_alarm WHERE pid = @Pid", new { Pid });
            // The alarm is inserted with an empty work order and no type. In that state
            // GetAbnormalData returns it.
            Assert.True(alarms.InsertLocationAlarm(new LocationAlarm { sectionID = 5, machine = "9401", start_time = At(8), end_time = At(8), workOrderId = "", pid = Pid }));
            var open = alarms.GetAbnormalData(Pid).Single();
            open.workOrderId = "WO-910";
            open.type = 3;
            Assert.True(alarms.UpdateLocationAlarmById(open));
            // Once a type and a work order are set, the alarm no longer appears in
            // GetAbnormalData.
            Assert.Empty(alarms.GetAbnormalData(Pid));
            open.status = 1;
            open.end_time = At(9);
            // UpdateLocationAlarmByOrder writes status and end_time. The next read looks the alarm
            // up by its work order to check both.
            Assert.True(alarms.UpdateLocationAlarmByOrder(open));
            var byOrder = alarms.GetAbnormalDataByOrder(Pid, "WO-910").Single();
            Assert.Equal((3, 1, At(9)), (byOrder.type, byOrder.status, byOrder.end_time));
            Assert.True(alarms.DeleteLocationAlarm(open.id));
            Assert.Empty(alarms.GetAbnormalDataByOrder(Pid, "WO-910"));

            Exec("DELETE FROM evnerix_location_yield WHERE machineID IN (9401, 9402)");
            // Three yields for machine 9401 in section 5 and one for 9402 in section 6, with
            // subtraction 2, 1, 0 and 3.
            Exec("INSERT INTO evnerix_location_yield (machineID, sectionID, dataTime, startTime, endTime, subtraction) VALUES (@m, @sec, @t, @t, @t, @sub)", new[]
            {
                new { m = 9401, sec = 5, t = T(8, 10), sub = 2.0 }, new { m = 9401, sec = 5, t = T(9), sub = 1.0 },
                new { m = 9401, sec = 5, t = T(10), sub = 0.0 }, new { m = 9402, sec = 6, t = T(8, 30), sub = 3.0 },
            });
            var yields = new LocationYieldRepository(Cid, Pid);
            var m1 = new[] { 9401 };
            // The section filter is passed as a string. The overload without a section gives the
            // same 3 rows for this machine.
            Assert.Equal(3, yields.GetLocationYields("5", m1, Day, Day.AddDays(1)).Count());
            Assert.Equal(3, yields.GetLocationYields(m1, Day, Day.AddDays(1)).Count());
            Assert.Empty(yields.GetLocationYields(m1, Day.AddDays(1), Day.AddDays(2)));
            Assert.Equal(At(8, 30), yields.GetLocationYieldsBySectionIds(new[] { 6 }, Day, Day.AddDays(1)).Single().dataTime);
            // Only two of machine 9401's three rows come back, and the assertion fixes their order
            // as well as which rows they are.
            Assert.Equal(new[] { At(10), At(9) }, yields.GetLastLocationYieldsData(m1, Day.AddDays(1)).Select(y => y.dataTime));

            // A stop classified over 08:00-09:30 marks the yields ending inside it with type and work order.
            Assert.True(yields.UpdateLocationYieldStopMachine(9401, 4, (int)At(8).ConvertDataTimeLong(), (int)At(9, 30).ConvertDataTimeLong(), "WO-910"));
            // The rows marked by the stop carry subtraction 2.0 and 1.0, so the loss for type 4
            // and work order WO-910 is 2 + 1 = 3. The row with 0.0 is not marked.
            Assert.Equal(3, yields.GetOeeLoss(Day, Day.AddDays(1), m1, new[] { 4 }, new[] { "WO-910" }).Result);
            // No yield has type 5, so the loss is 0.
            Assert.Equal(0, yields.GetOeeLoss(Day, Day.AddDays(1), m1, new[] { 5 }).Result);
            Assert.Equal(4, yields.GetOeeTypes(Day, Day.AddDays(1), m1, new[] { 0, 4 }).Single().type);

            var page = yields.GetLocationYieldDataAsync(m1, 4, (int)Day.ConvertDataTimeLong(), (int)Day.AddDays(1).ConvertDataTimeLong(), 1, 1).Result;
            // Two rows have type 4. A page size of 1 gives a total of 2 with a single row on the
            // page.
            Assert.Equal((2, 1), (page.Total, page.Data.Count()));
            // GetTopLocationYields returns rows of other machines too, so the ids are filtered to
            // 9401 before the update.
            var ids = yields.GetTopLocationYields().Where(y => y.machineID == 9401).Select(y => y.id).ToList();
            Assert.True(yields.UpdateYieldDataType(ids, 6, 77, 1234));
            // An empty id list returns false, so callers can tell that nothing was updated.
            Assert.False(yields.UpdateYieldDataType(new List<int>(), 6, 77, 1234));
            Assert.All(yields.GetTopLocationYields().Where(y => y.machineID == 9401), y => Assert.Equal((6, 77), (y.type, y.editor)));
        }

        [Fact]
        public void ToolAlarmsCountersProgramsAndRetrospect_ReadBack()
        {
            const int m = 9501;
            // t0 is in Unix seconds as an int. The second alarm is stored 60 seconds later.
            var t0 = (int)At(8).ConvertDataTimeLong();
            Exec("DELETE FROM KM_LocationAlarm WHERE machine_id = 9501");
            var tools = new ToolAlarmRepository(Cid, Pid);
            Assert.True(tools.InsertToolAlarm(Pid, m, "S1", "T1", "O100", t0, "wear", 1, 2));
            Assert.True(tools.InsertToolAlarm(Pid, m, "S1", "T2", "O100", t0 + 60, "break", 1, 2));
            // The last argument 0 returns both alarms, while 3 returns none.
            Assert.Equal(2, tools.GetToolAlarm(new List<int> { m }, t0, t0 + 60, 0).Count());
            Assert.Empty(tools.GetToolAlarm(new List<int> { m }, t0, t0 + 60, 3));
            Assert.Empty(tools.GetToolAlarm(new List<int>(), t0, t0 + 60, 0));
            var page = tools.GetPagedToolAlarm(new Pagination(1, 1), new List<int> { m }, t0, t0 + 60, 0);
            // Page 1 of size 1 holds T2, the alarm stored 60 seconds later, so the newer alarm
            // comes first.
            Assert.Equal((2, "T2"), (page.Key.TotalItemCount, page.Value.Single().cutter_location_name));
            // An empty machine list gives a total of 0 rather than counting every machine.
            Assert.Equal(0, tools.GetPagedToolAlarm(new Pagination(1, 1), new List<int>(), t0, t0 + 60, 0).Key.TotalItemCount);
            var first = tools.GetToolAlarmObj(m, "S1", "T1", "O100", t0);
            // UpdateToolAlarm changes tool_state to 4, and the re-read shows that error_msg keeps
            // its inserted text.
            Assert.True(tools.UpdateToolAlarm(first.id, 3, 4));
            Assert.Equal((4, "wear"), (tools.GetToolAlarmObj(first.id).tool_state, tools.GetToolAlarmObj(first.id).error_msg));

            Exec("DELETE FROM KM_AlarmRecordData WHERE machineID = 9501");
            Exec("INSERT INTO KM_AlarmRecordData (companyID, projectID, machineID, spindleID, programNum, toolNum, alarmTime, BLX_LL) VALUES (@Cid, @Pid, 9501, 1, 'O100', 1, @t0, '1,2')", new { Cid, Pid, t0 });
            Assert.Equal("1,2", tools.AlarmLogFailurePhoto(m, 1, 1, "O100", t0).Single().BLX_LL);
            Exec("DELETE FROM TMS_SlicePeriod WHERE machineID = 9501");
            Exec("INSERT INTO TMS_SlicePeriod (programNum, machineID, STATUS, starttime, endtime, updatetime) VALUES ('O100', 9501, @st, @s, @e, @u)", new[]
            {
                new { st = 0, s = T(8), e = T(9), u = T(9) }, new { st = 0, s = T(10), e = T(11), u = T(11) }, new { st = 1, s = T(12), e = T(13), u = T(13) },
            });
            // Of the three O100 rows, the one returned is the second row with STATUS 0, not the
            // row with STATUS 1.
            Assert.Equal(At(10), tools.GetSlicePeriod("O100", m).starttime);

            // Label counter rows carry Unix times in milliseconds.
            long Ms(int hour) => At(hour).ConvertDataTimeLong() * 1000;
            // Each counter row spans 60000 ms (one minute), starting at hours 8, 9 and 10, with
            // cycle counters 10, 11 and 12.
            Exec("DELETE FROM KM_LabelCounter WHERE machineID = 9501");
            Exec("INSERT INTO KM_LabelCounter (companyID, projectID, machineID, spindleID, programNum, toolNum, cycleCounter, startTime, endTime) VALUES (@Cid, @Pid, 9501, 1, 'O100', 1, @c, @s, @e)",
                new[] { 10, 11, 12 }.Select((c, i) => new { Cid, Pid, c, s = Ms(8 + i), e = Ms(8 + i) + 60000 }));
            var labels = new LabelCounterRepository(Cid, Pid);
            Assert.Equal(3, labels.GetLabelCount(m, 1, "O100", 1, Ms(8).ToString(), Ms(12).ToString()));
            Assert.Equal(2, labels.GetProcessCount(m, 1, Ms(7).ToString(), Ms(12).ToString()));

            Exec("DELETE FROM TMS_ProgramList WHERE mn = 9501");
            Exec("INSERT INTO TMS_ProgramList (mn, pn, spn, spindle, tn, ChangeTime) VALUES (9501, @pn, 'S', 'SP1', 'T1', @t)", new[] { new { pn = "O100", t = T(9) }, new { pn = "O099", t = T(7) } });
            // Two programs are seeded for machine 9501, and only O100 comes back for it, with its
            // tool and change time.
            var program = new ToolPragramListRepository(Cid, Pid).GetRunningPrograms(At(8)).Single(p => p.MachineId == m);
            Assert.Equal(("O100", "T1", T(9)), (program.ProgramNo, program.ToolName, program.ChangeTime));

            Exec("DELETE FROM RET_Retrospect WHERE MachineID = 9501");
            Exec("INSERT INTO RET_Retrospect (MachineID, CycleCounter, Pn, Sn, DataTime) VALUES (9501, @c, 'O100', @sn, @t)",
                new[] { new { c = 1, sn = "SN-1", t = T(8) }, new { c = 2, sn = "SN-1", t = T(9) }, new { c = 3, sn = "SN-2", t = T(10) } });
            // The `complete` table is not cleared before this insert, yet GetlastRecord still
            // yields exactly one row, the B910 one.
            Exec("INSERT INTO complete (t, barcode) VALUES (@t, @b)", new[] { new { t = T(8), b = "B1" }, new { t = T(9), b = "B910" } });
            var retrospect = new CNCRetrospectRepository(Cid, Pid);
            // Only SN-1's cycles come back. They are sorted here because the assertion does not
            // depend on the query's order.
            Assert.Equal(new[] { 1, 2 }, retrospect.GetCNCRetrospect(m, "SN-1").Select(r => r.CycleCounter).OrderBy(c => c));
            Assert.Equal("B910", retrospect.GetlastRecord().Single().barcode);
        }
    }
}
