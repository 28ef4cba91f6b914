/*
 * Seeds CNC_Production with a fixed morning of records for machine 9201, plus one record for 9202
 * that every query must leave out. It then checks the production queries, the grouping of records
 * into program runs, and the route yields built from those runs. It also checks the OEE figures
 * and planned time worked out from slice states and rest periods. The constructor runs before each
 * test and deletes and reinserts the rows, so every test starts from the same data.
 */
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Dapper.Utilities;
using Evnerix.Middlelayer.Dapper.Utilities.Oee;
using Evnerix.Middlelayer.Share.Models;
using Xunit;
using static DapperTests.DapperFixture;

namespace DapperTests
{
    [Collection("Dapper910")]
    public class ProductionOeeTests
    {
        private const int M = 9201;

        public ProductionOeeTests(DapperFixture fx)
        {
            Exec("DELETE FROM CNC_Production WHERE machineID IN (9201, 9202)");
            // Passing an array makes Dapper run the insert once per item. The P3 record has status
            // 0 and is left out of every yield below; the P2 record has a null comment.
            Exec("INSERT INTO CNC_Production (machineID, yield, programCode, dataTime, CycleTime, comment, status) VALUES (@m, 1, @p, @t, @c, @cm, @st)", new[]
            {
                new { m = M, p = "P1", t = T(8, 10), c = 60, cm = "DRW/R1", st = 1 }, new { m = M, p = "P1", t = T(8, 20), c = 60, cm = "DRW/R1", st = 1 },
                new { m = M, p = "P2", t = T(9), c = 120, cm = (string)null, st = 1 }, new { m = M, p = "P1", t = T(9, 30), c = 60, cm = "DRW/R1", st = 1 },
                new { m = M, p = "P3", t = T(9, 40), c = 60, cm = "DRW/R1", st = 0 }, new { m = 9202, p = "P9", t = T(8, 30), c = 60, cm = "X/Y", st = 1 },
            });
        }

        [Fact]
        public void Production_YieldsPerProgram_ProgramRunsAndRouteYields()
        {
            var repo = new ProductRepository(Cid, Pid);
            var yields = repo.GetYileds(T(8), T(12), new[] { M }).ToList();
            Assert.Equal(new[] { "P1", "P1", "P2", "P1" }, yields.Select(y => y.programCode));
            Assert.Equal(4, repo.GetTimeRangeYileds(T(8), T(12), new[] { M }).Count());
            // Yields are counted per program: P1 has three status-1 records and P2 has one.
            Assert.Equal(new[] { ("P1", 3), ("P2", 1) }, repo.GetYieldByMachine(M, T(8), T(12)).OrderBy(p => p.programCode).Select(p => (p.programCode, p.yield)));
            Assert.Equal(4, repo.GetYieldsByMachineAsync(M, T(8), T(12)).Result);
            // The latest counted record is P1 at 09:30; the later P3 record at 09:40 has status 0
            // and does not count.
            Assert.Equal("P1", repo.GetProgramNo(M));
            Assert.Equal(new[] { "P1", "P2" }, repo.GetLastProgramNos(M, T(8), T(12)));

            // Consecutive records of one program make one run; the last run ends at maxEndTime.
            var maxEnd = (int)At(12).ConvertDataTimeLong();
            // Trace: the first run starts at the given start of 08:00 and ends at its last record,
            // 08:20, with two parts. P2 then runs from 08:20 to its record at 09:00. The final P1
            // run starts at 09:00 and, being the last run, ends at maxEnd, 12:00.
            var runs = YieldMangaer.GetProgramNos(yields, T(8), M, maxEnd).Result;
            Assert.Equal(new[] { ("P1", T(8), T(8, 20), 2, 60d), ("P2", T(8, 20), T(9), 1, 120), ("P1", T(9), T(12), 1, 60) },
                runs.Select(r => (r.programNo, r.startTime, r.endTime, r.yield, r.averagetime)));
            var perProgram = YieldMangaer.GetMachineProgramNos(yields, T(8), new[] { M }, maxEnd);
            Assert.Equal(2, perProgram.Single(p => p.programNo == "P1").TimeRanges.Count);

            var beats = new List<BeatSetInfo>
            {
                new BeatSetInfo { machineID = M, process_number = "P1", yieldrate = 2, start_time = At(0), end_time = At(23) },
                new BeatSetInfo { drawing_number = "DRW", route_number = "R1", product_name_text = "Gear", route_name = "Mill", status = 1, projectID = Pid, start_time = At(0), end_time = At(23) },
            };
            // P1 takes yieldrate 2 from the first beat, so its three parts count as 6. Its product
            // and route names come from the beat whose drawing and route match the DRW/R1 comment,
            // and its total time of 180 is three parts at 60 s. P2 has no matching beat and keeps
            // its plain yield of 1.
            var routes = YieldMangaer.GetProductRoutesOEE(runs, beats, new List<MachineRestInfo>(), Cid, Pid);
            Assert.Equal((6, "Gear", "Mill"), routes.Where(r => r.program_code == "P1").Select(r => (r.yield, r.product_name, r.route_name)).Single());
            Assert.Equal((180d, 60d), routes.Where(r => r.program_code == "P1").Select(r => (r.totaltime, r.averagetime)).Single());
            Assert.Equal(1, routes.Single(r => r.program_code == "P2").yield);
        }

        [Fact]
        public void Oee_KnownDay_AvailabilityPerformanceQuality()
        {
            Exec("DELETE FROM CNC_SliceSate WHERE MachineID = 9201");
            Exec("INSERT INTO CNC_SliceSate (MachineID, StartTime, EndTime, Status) VALUES (9201, @s, @e, @st)",
                new[] { new { s = T(8), e = T(11), st = 1 }, new { s = T(11), e = T(12), st = 4 } });
            var slices = new SliceSateRepository(Cid, Pid).GetCncSliceSates(new[] { M }, T(8), T(12));
            var report = new ProductReport { StartTime = (int)At(8).ConvertDataTimeLong(), EndTime = (int)At(9).ConvertDataTimeLong(), CycleTime = 60, ActualOutput = 45, NokNumber = 5 };

            // 3 h running of 4 h planned; 50 parts where the hour's running time allows 60; 45 of 50 good.
            var oee = OeeManager.GetOeeByTime(At(8), At(12), slices, new[] { M }, new[] { report }, new List<MachineRestInfo>());
            // Run is the 08:00-11:00 status-1 slice, 10800 s. Sum is the whole 4 h window because
            // no rest periods are given.
            Assert.Equal((10800d, 14400d), (oee.Run, oee.Sum));
            // OEE1 = 10800/14400 = 75. OEE2 = 50 parts (45 good + 5 NOK) against 3600/60 = 60
            // possible = 83.33. OEE3 = 45/50 = 90. OEE = 0.75 × 0.8333 × 0.90 = 56.25.
            Assert.Equal((75d, 83.33, 90d, 56.25), (oee.OEE1, oee.OEE2, oee.OEE3, oee.OEE));
        }

        [Fact]
        public void Oee_PlannedTime_LessDailyRestOnSundayAndAcrossDays()
        {
            // 12:00-13:00 rest every day of the week; Day is a Monday.
            var rests = Enumerable.Range(1, 7).Select(d => new MachineRestInfo { MachineId = M, TimeType = (TimeType)d, BingTime = "12:00:00", EndTime = "13:00:00" }).ToList();
            double Sum(int from, int to) => OeeManager.GetOeeByTime(At(from), At(to), new List<CncSliceSate>(), new[] { M }, null, rests).Sum;
            // Sunday 08:00 to 20:00 is 43200 s; less the one 12:00-13:00 rest, that gives 39600.
            Assert.Equal(39600, Sum(-16, -4));
            // Monday 08:00 to Wednesday 08:00 is 172800 s and holds two daily rests, giving
            // 165600.
            Assert.Equal(165600, Sum(8, 56));
        }
    }
}
