/*
 * Covers the slice state repository and the managers built on it. The checks are: windowed reads
 * filtered by status band, time held per state clipped to the window, and daily percentage shares.
 * They also cover work mode and remark edits seen through the paged edit list, and live machine
 * states read from Redis. Each test deletes and reinserts rows only for its own machine IDs, so
 * tests in the collection do not see each other's slices. Times come from T on the fixture's fixed
 * Monday, so the expected seconds and percentages are exact.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CSRedis;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Dapper.SearchCondition;
using Evnerix.Middlelayer.Dapper.Utilities.Machine;
using Evnerix.Middlelayer.Dapper.Utilities.Slice;
using Evnerix.Middlelayer.Redis.RedisEntities;
using Evnerix.Middlelayer.Redis.Repositories;
using Evnerix.Middlelayer.Share.Models;
using Evnerix.Middlelayer.Common.Helpers;
using Xunit;
using static DapperTests.DapperFixture;

namespace DapperTests
{
    [Collection("Dapper910")]
    public class SliceStateTests
    {
        private const string InsertSlice = "INSERT INTO CNC_SliceSate (MachineID, StartTime, EndTime, Status) VALUES (@m, @s, @e, @st)";

        public SliceStateTests(DapperFixture fx)
        {
        }

        [Fact]
        public void Slices_WindowsAndStatusBands_GiveStatusTotalsAndPercentages()
        {
            const int m1 = 9101, m2 = 9102;
            Exec("DELETE FROM CNC_SliceSate WHERE MachineID IN (9101, 9102)");
            // Machine 9101 has one slice starting before the window, one ending after it, one
            // wholly after it, and a short status 6 slice inside it; 9102 has a single status 5
            // slice.
            Exec(InsertSlice, new[]
            {
                new { m = m1, s = T(7, 30), e = T(9), st = 1 }, new { m = m1, s = T(9), e = T(10), st = 2 },
                new { m = m1, s = T(10), e = T(11, 30), st = 3 }, new { m = m1, s = T(11, 30), e = T(12, 30), st = 4 },
                new { m = m1, s = T(13), e = T(14), st = 1 }, new { m = m1, s = T(9, 30), e = T(9, 40), st = 6 },
                new { m = m2, s = T(8), e = T(12), st = 5 },
            });
            var ids = new[] { m1, m2 };
            var repo = new SliceSateRepository(Cid, Pid);

            // Overlapping the window 08:00-12:00; the category picks the status band.
            var slices = repo.GetCncSliceSatesAsync(ids, T(8), T(12)).Result.ToList();
            // The default read keeps only the four slices that overlap 08:00-12:00 with statuses 1
            // to 4. The 13:00 slice, the status 6 slice and 9102's status 5 slice are left out.
            Assert.Equal(new[] { 1, 2, 3, 4 }, slices.OrderBy(s => s.StartTime).Select(s => s.Status));
            // HasChangeLine adds 9102's status 5 slice to the four, while HasGrinding returns only
            // the status 6 slice.
            Assert.Equal(5, repo.GetCncSliceSatesAsync(ids, T(8), T(12), StatusCategory.HasChangeLine).Result.Count());
            Assert.Equal(6, repo.GetCncSliceSatesAsync(ids, T(8), T(12), StatusCategory.HasGrinding).Result.Single().Status);
            Assert.Equal(4, repo.GetCncSliceSatesForAnalysisAsync(ids, (int)MachineStates.NormalCut, T(8), T(12)).Result.Count());
            Assert.Equal(At(10), repo.GetCncSliceSatesForAnalysisAsync(ids, 3, T(8), T(12)).Result.Single().StartTime);
            Assert.Equal(4, repo.GetCncSliceSates(ids, T(8), T(12)).Count());

            // Clipped to the window: running 1 h, debugging 1 h, free 1.5 h, fault 0.5 h.
            var hold = SliceManager.GetMachineStatusHold(new[] { m1 }, At(8), At(12), slices).ToDictionary(h => h.Status, h => h.TimeSpan);
            // Shutdown has no slice but still appears, with 0. The 11:30-12:30 fault slice counts
            // only the 1800 s that fall inside the window.
            Assert.Equal(new[] { 0d, 3600, 3600, 5400, 1800 }, new[] { MachineRunningStatus.Shutdown, MachineRunningStatus.Running,
                MachineRunningStatus.Debugging, MachineRunningStatus.Free, MachineRunningStatus.Fault }.Select(s => hold[s]));
            // Run time is only the part of the 07:30-09:00 status 1 slice that falls inside the
            // window, 08:00-09:00.
            Assert.Equal(3600, SliceManager.GetRunTime(At(8), At(12), slices, new[] { m1 }));

            var day = SliceManager.GetMachineSlice(At(8), At(12), new[] { m1 }, Cid, Pid, "2026-01-05", 2).Result.data;
            // Shares of the 4 h window: 1 h is 25 percent, 1.5 h is 37.5 and 0.5 h is 12.5. hour4
            // gives the free time in hours.
            Assert.Equal(new[] { 0, 25, 25, 37.5, 12.5 }, new[] { day.num1, day.num2, day.num3, day.num4, day.num5 });
            Assert.Equal(1.5, day.hour4);
            var grinding = SliceManager.GetMachineRunningSlice(At(8), At(12), new[] { m1 }, Cid, Pid, "2026-01-05").Result.data;
            // The 10 min status 6 slice is the only one counted here, so num1 is 100 and hour1 is
            // 600/3600 rounded to two places, 0.17.
            Assert.Equal(100, grinding.num1);
            Assert.Equal(Math.Round(600 / 3600d, 2), grinding.hour1);

            // Daily totals, read with a culture whose date text MySQL would not take.
            Exec("DELETE FROM CNC_DailySliceSate WHERE machineID = 9101");
            // Two days are inserted, and the read for Day alone must leave out the next day's 999.
            Exec("INSERT INTO CNC_DailySliceSate (date, machineID, run, shutdown) VALUES (@d, 9101, @run, 3600)",
                new[] { new { d = Day, run = 3600 }, new { d = Day.AddDays(1), run = 999 } });
            IList<CncDailySliceSate> daily = null;
            // de-DE formats dates differently from the invariant form, so getting exactly one row
            // here shows the date range reaches the query unaffected by the thread culture.
            InGermanCulture(() => daily = new DailySliceSateRepository(Cid, Pid).GetCncDailySliceSatesAsync(new[] { m1 }, Day, Day).Result.ToList());
            Assert.Equal(3600, daily.Single().run);
            var share = DaySliceManager.GetMachineSlice(Day, Day, daily, "2026-01-05").data;
            // Run of 3600 and shutdown of 3600 split the day's total 50/50.
            Assert.Equal((50d, 50d), (share.num1, share.num2));
        }

        [Fact]
        public void DaySlice_DailyRows_ShutdownTotalHasNoExtraSeconds()
        {
            // Each row totals 129600 s, so the two rows give 259200.
            var rows = new[] { 1, 2 }.Select(_ => new CncDailySliceSate { shutdown = 42300, run = 64800, debug = 5400, free = 14400, fault = 2700 });
            var share = DaySliceManager.GetMachineSlice(Day, Day, rows, "2026-01-05", 2).data;
            // Shutdown of 84600 out of 259200 is 32.64 percent and exactly 23.5 h, and run of
            // 129600 is 50 percent. So the shutdown total is exactly the sum of the rows.
            Assert.Equal((32.64, 50d, 23.5), (share.num1, share.num2, share.hour1));
        }

        [Fact]
        public void Slices_WorkModeAndRemarkUpdates_ShowInPagedEditList()
        {
            const int m3 = 9103;
            Exec("DELETE FROM CNC_SliceSate WHERE MachineID = 9103");
            // The 07:00 slice lies before the edit window, and the status 6 slice sits inside the
            // 09:00-10:30 free slice.
            Exec(InsertSlice, new[]
            {
                new { m = m3, s = T(7), e = T(8), st = 2 }, new { m = m3, s = T(8), e = T(9), st = 1 },
                new { m = m3, s = T(9), e = T(10, 30), st = 3 }, new { m = m3, s = T(10, 30), e = T(11), st = 0 },
                new { m = m3, s = T(9, 15), e = T(9, 20), st = 6 },
            });
            var repo = new SliceSateRepository(Cid, Pid);
            var ids = new[] { m3 };

            // Three rows in 08:00-11:00 get work mode 7 with its name, user and remark, and
            // reading by mode 7 returns the same three rows.
            Assert.Equal(3, repo.UpdateMachineSliceWorkModeAsync(m3, 7, "Setup", "ann", "r1", T(8), T(11)).Result);
            var moded = repo.GetCncSliceSatesForWorkingMode(ids, new[] { 7 }, T(8), T(11)).Result.ToList();
            Assert.Equal(3, moded.Count);
            Assert.All(moded, s => Assert.Equal("Setup", s.WordingName));

            // ErrType 3 selects the one free slice, 09:00-10:30.
            var free = repo.GetCncSliceSatesForEditAsync(new MachineSateCondition { MachinIds = ids, ErrType = 3, StartTime = T(8), EndTime = T(11) }).Result.Single();
            // A null remark reads back as an empty string on the page below. An ID with no row
            // updates nothing and returns 0.
            Assert.Equal(1, repo.UpdateRemarkAsync(free.id, 8, "bob", null, T(9, 30), T(10)).Result);
            Assert.Equal(0, repo.UpdateRemarkAsync(-1, 8, "bob", "x", T(9, 30), T(10)).Result);

            var condition = new MachineSateCondition { MachinIds = ids, ErrType = -1, StartTime = T(8), EndTime = T(11) };
            // Page 1 of size 2: TotalItemCount still counts all three edit rows, while Value holds
            // the first two by start time, at 3600 and 5400 seconds.
            var page = repo.GetCncSliceSatesForEditAsync(new Pagination(1, 2), condition);
            Assert.Equal(3, page.Key.TotalItemCount);
            Assert.Equal(new[] { 3600L, 5400 }, page.Value.Select(s => s.Seconds));
            // The second row is the free slice edited above, now showing mode 8 and user bob.
            Assert.Equal((8, "bob", ""), (page.Value[1].WordingModeId, page.Value[1].UserName, page.Value[1].Remark));

            // BigSmall 2 with span 3600 keeps only slices longer than 3600 s: the 5400 s slice
            // passes, while the exactly 3600 s slice does not.
            condition.BigSmall = 2;
            condition.BigSmallSpan = "3600";
            Assert.Equal(At(9), repo.GetCncSliceSatesForEditAsync(new Pagination(1, 10), condition).Value.Single().StartTime);
        }

        [Fact]
        public void MachineManager_LiveStatesFromRedis_StaleStatesCleared()
        {
            // Connects to the Redis database that the fixture maps to project 910.
            var redis = new CSRedisClient($"127.0.0.1:6379,defaultDatabase={RedisDb}");
            // LastUpdateTime uses the yyyyMMddHHmmssfff form: 9101 gets the current time, 9102 an
            // old one, and 9103 has its entry removed.
            var now = DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
            redis.HSet(RedisRepositoryBase.HashCNCEquipmentState, "9101",
                new CNCEquipmentState { MachineId = 9101, Status = 1, SpindleSpeed1 = 1500, PN = "O1000", LastUpdateTime = now }.SerializerToJsonString());
            redis.HSet(RedisRepositoryBase.HashCNCEquipmentState, "9102",
                new CNCEquipmentState { MachineId = 9102, Status = 1, SpindleSpeed1 = 900, PN = "O2", LastUpdateTime = "20190902211942000" }.SerializerToJsonString());
            redis.HDel(RedisRepositoryBase.HashCNCEquipmentState, "9103");

            // 9101 appears twice in the input, but the result lists it once.
            var machines = new[] { 9101, 9102, 9103, 9101 }
                .Select(id => new MachineData { machine_id = id, machine_code = "C" + id, machine_name = "N" + id, lastSectionTitle = "S" + id, lastSecondSectionTitle = "L" + id })
                .ToList();
            var result = MachineManager.GetMachineRunningStatesResultAsync(Cid, Pid, machines).Result;

            Assert.Equal(new[] { 9101, 9102, 9103 }, result.ids);
            var states = result.last_data.data.ToDictionary(s => s.MachineId);
            // A fresh state passes through unchanged, with the machine's lastSectionTitle as
            // machineTitle.
            Assert.Equal((1, 1500d, "O1000", "S9101"), (states[9101].Staus, states[9101].SpindleSpeed1, states[9101].PN, states[9101].machineTitle));
            // The stale 9102 state is reported as status 0, with spindle speed 0 and an empty PN.
            Assert.Equal((0, 0d, ""), (states[9102].Staus, states[9102].SpindleSpeed1, states[9102].PN));
            // A machine with no Redis entry also gets status 0 and uses lastSecondSectionTitle as
            // its title. Its data entry is a DataInfo carrying the machine code.
            Assert.Equal((0, "L9103"), (states[9103].Staus, states[9103].title));
            Assert.Equal("C9103", ((DataInfo)result.data[9103]).machinecode);
        }
    }
}
