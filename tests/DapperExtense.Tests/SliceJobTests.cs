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
            // of the day they are squeezed between midnight and now and only daily totals are checked.
            var now = DateTime.Now;
            _hourly = now.Hour >= 1;
            _base = _hourly ? _today.AddHours(now.Hour - 1) : _today;
            _unit = _hourly ? TimeSpan.FromMinutes(1) : TimeSpan.FromSeconds(Math.Max(1, (now - _today).TotalSeconds / 60));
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
        public void SliceJob_WritesDailyAndHourlyTotals_AndASecondRunAddsOnlyNewSlices()
        {
            Seed((1, 5, 15, 2), (1, 15, 20, 1), (2, 30, 40, 5), (2, 40, 41, 3));
            var context = new ScheduleContext { Config = ConfigFactory.GetConfig() };
            IScheduleJob job = new SliceSateCommonBusiness();
            job.PreInit(context);
            job.Execute(context);
            job.AfterExecute(context);

            var rows = Totals();
            var daily = rows.Where(r => r.Date == _today).OrderBy(r => r.MachineID).ToList();
            Assert.Equal(2, daily.Count);
            AssertTotals(daily[0], Secs(5), Secs(10), 0, 0, 0);
            AssertTotals(daily[1], 0, 0, Secs(1), 0, Secs(10));
            Assert.Equal(LastSliceId().ToString(), _fx.Redis.HGet("SliceSateDate", DateTime.Now.ToShortDateString()));
            var hourly = rows.Where(r => r.Date != _today).ToList();
            if (_hourly)
            {
                // Stored under the current hour and, as a filled-in gap, under the previous hour.
                Assert.Equal(new[] { _base, _base.AddHours(1) }, hourly.Select(r => r.Hour).Distinct().OrderBy(h => h));
                AssertTotals(hourly.Single(r => r.MachineID == 1 && r.Hour == _base.AddHours(1)), Secs(5), Secs(10), 0, 0, 0);
                AssertTotals(hourly.Single(r => r.MachineID == 2 && r.Hour == _base), 0, 0, Secs(1), 0, Secs(10));
            }

            Seed((1, 45, 50, 4));
            job = new SliceSateCommonBusiness();
            job.PreInit(context);
            job.Execute(context);

            rows = Totals();
            daily = rows.Where(r => r.Date == _today).OrderBy(r => r.MachineID).ToList();
            AssertTotals(daily[0], Secs(5), Secs(10), 0, Secs(5), 0);
            AssertTotals(daily[1], 0, 0, Secs(1), 0, Secs(10));
            Assert.Equal(LastSliceId().ToString(), _fx.Redis.HGet("SliceSateDate", DateTime.Now.ToShortDateString()));
            // Hours already totalled are not totalled again.
            Assert.Equal(hourly.Count, rows.Count(r => r.Date != _today));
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
