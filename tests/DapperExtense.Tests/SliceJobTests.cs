using Evnerix.DapperExtense.MysqlHelper;
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.CommonUtil;
using Evnerix.DW.Demo;
using Evnerix.DW.Demo.Business;
using Evnerix.DW.Demo.Entity;
using Evnerix.Schedule.Example;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DapperExtense.Tests
{
    [Collection("h002")]
    public class SliceJobTests
    {
        private readonly ConfigFixture _fx;
        private readonly DateTime _today = DateTime.Now.Date;
        private readonly DateTime _base;
        private readonly TimeSpan _unit;
        private readonly bool _hourly;

        public SliceJobTests(ConfigFixture fx)
        {
            _fx = fx;
            _fx.Reset();
            // Slices lie inside the previous hour (the one the hourly run counts); in the first hour
            // of the day they are squeezed between midnight and now (whole seconds, as DATETIME keeps)
            // and only daily totals are checked.
            var now = DateTime.Now;
            _hourly = now.Hour >= 1;
            _base = _hourly ? _today.AddHours(now.Hour - 1) : _today;
            _unit = _hourly ? TimeSpan.FromMinutes(1) : TimeSpan.FromSeconds(Math.Max(1, (int)(now - _today).TotalSeconds / 60));
        }

        private double Secs(int units) => (_unit * units).TotalSeconds;

        private void Seed(params (int machine, int from, int to, int status)[] slices)
        {
            var helper = SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig");
            Assert.True(helper.AddItems(slices.Select(s => new SliceSateEnti
            {
                MachineID = s.machine, StartTime = _base + _unit * s.from, EndTime = _base + _unit * s.to, Status = s.status
            }).ToList()));
        }

        private List<SliceSateTotal> Totals() =>
            SqlFactory.CreateInstance<SliceSateTotal>("MidDataProcess").GetEntitieBySql("select * from evnerix_mid_dashboard order by id").ToList();

        private static void AssertTotals(SliceSateTotal row, double shutdown, double run, double debug, double free, double fault)
        {
            Assert.Equal(new[] { shutdown, run, debug, free, fault }, new[] { row.Shutdown, row.Run, row.Debug, row.Free, row.Fault });
        }

        private int LastSliceId() => SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig").GetEntitieBySql("select * from CNC_SliceSate").Max(s => s.id);

        [Fact]
        public void SliceJob_WritesDailyAndHourlyTotals_AndLaterRunsAddOnlyNewSlices()
        {
            var context = new ScheduleContext { Config = ConfigFactory.GetConfig() };
            void Run() { IScheduleJob job = new SliceSateCommonBusiness(); job.PreInit(context); job.Execute(context); job.AfterExecute(context); }
            // Yesterday: machine 1's row counts a slice its last run stored; a later slice is caught up today.
            var y = _today.AddHours(-12);
            var dw = SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig");
            Assert.True(dw.AddItem(new SliceSateEnti { MachineID = 1, StartTime = y, EndTime = y.AddMinutes(10), Status = 2 }));
            _fx.Redis.HSet("SliceSateDate", y.ToShortDateString(), LastSliceId().ToString());
            Assert.True(SqlFactory.CreateInstance<SliceSateTotal>("MidDataProcess").AddItem(new SliceSateTotal { Date = y.Date, MachineID = 1, Run = 600 }));
            Assert.True(dw.AddItem(new SliceSateEnti { MachineID = 1, StartTime = y.AddMinutes(20), EndTime = y.AddMinutes(25), Status = 5 }));
            Assert.True(dw.AddItem(new SliceSateEnti { MachineID = 2, StartTime = y.AddMinutes(30), EndTime = y.AddMinutes(31), Status = 4 }));

            // No finished slice today yet: only yesterday's rows change, machine 2 gets its first.
            Run();
            var yesterday = Totals();
            Assert.Equal(2, yesterday.Count);
            AssertTotals(yesterday.Single(r => r.MachineID == 1), 0, 600, 0, 0, 300);
            AssertTotals(yesterday.Single(r => r.MachineID == 2), 0, 0, 0, 60, 0);

            Seed((1, 5, 15, 2), (1, 15, 20, 1), (2, 30, 40, 5), (2, 40, 41, 3));
            Run();

            var rows = Totals();
            Assert.Equivalent(yesterday, rows.Where(r => r.Date == y.Date).ToList(), strict: true);
            var daily = rows.Where(r => r.Date == _today).OrderBy(r => r.MachineID).ToList();
            Assert.Equal(2, daily.Count);
            AssertTotals(daily[0], Secs(5), Secs(10), 0, 0, 0);
            AssertTotals(daily[1], 0, 0, Secs(1), 0, Secs(10));
            Assert.Equal(LastSliceId().ToString(), _fx.Redis.HGet("SliceSateDate", DateTime.Now.ToShortDateString()));
            var hourly = rows.Where(r => r.Hour == _base).ToList();
            if (_hourly)
            {
                // Stored under the previous hour only.
                Assert.Equal(hourly.Count, rows.Count(r => r.Date == default));
                AssertTotals(hourly.Single(r => r.MachineID == 1), Secs(5), Secs(10), 0, 0, 0);
                AssertTotals(hourly.Single(r => r.MachineID == 2), 0, 0, Secs(1), 0, Secs(10));
            }

            // New slices: machine 2's shutdown runs from 70 units before the previous hour into it; machine 3 is new.
            Seed((2, -70, 20, 1), (1, 45, 50, 4), (3, 50, 55, 2));
            Run();

            rows = Totals();
            daily = rows.Where(r => r.Date == _today).OrderBy(r => r.MachineID).ToList();
            Assert.Equal(3, daily.Count);
            AssertTotals(daily[0], Secs(5), Secs(10), 0, Secs(5), 0);
            AssertTotals(daily[1], Secs(90), 0, Secs(1), 0, Secs(10));
            AssertTotals(daily[2], 0, Secs(5), 0, 0, 0);
            Assert.Equal(LastSliceId().ToString(), _fx.Redis.HGet("SliceSateDate", DateTime.Now.ToShortDateString()));
            // The previous hour is not totalled again; the hour before it counts the crossing slice's
            // part, at most a whole hour (at 00:xx that is yesterday's 23:00; at 01:xx nothing totals it).
            Assert.Equivalent(hourly, rows.Where(r => r.Hour == _base).ToList(), strict: true);
            if (DateTime.Now.Hour != 1)
                AssertTotals(rows.Single(r => r.Hour == _base.AddHours(-1)), Math.Min(Secs(70), 3600), 0, 0, 0, 0);

            // Nothing new: nothing changes.
            Run();
            Assert.Equivalent(rows, Totals(), strict: true);
            Assert.Equal(LastSliceId().ToString(), _fx.Redis.HGet("SliceSateDate", DateTime.Now.ToShortDateString()));
        }

        [Fact]
        public void SliceAcrossMidnight_CountsInTodaysTotals()
        {
            Assert.True(SqlFactory.CreateInstance<SliceSateEnti>("DataProcessDbConfig").AddItem(new SliceSateEnti { MachineID = 5, StartTime = _today.AddMinutes(-10), EndTime = _today.AddSeconds(1), Status = 2 }));
            new SliceYieldDal().GetSliceSateDataByTime(1);
            AssertTotals(Assert.Single(Totals()), 0, 601, 0, 0, 0);
        }

        [Fact]
        public void SchedulerExample_LoadsTheDwJobFromItsConfigurationAndRunsIt()
        {
            Seed((7, 1, 3, 2));
            var runs = ScheduleHost.RunOnce(_fx.Url);

            Assert.Equal(new[] { typeof(SliceSateCommonBusiness).FullName }, runs.Keys);
            Assert.Null(runs.Values.Single());
            var daily = Assert.Single(Totals(), r => r.Date == _today);
            Assert.Equal(7, daily.MachineID);
            AssertTotals(daily, 0, Secs(2), 0, 0, 0);
        }
    }
}
