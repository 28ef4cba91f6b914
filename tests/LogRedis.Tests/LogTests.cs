/*
 * Checks the logging layer. The text engine should write daily per-module files and keep writing
 * after its file was locked. The Mongo engine should store records that MongoDbClient.GetLogs
 * reads back, and GetLogs should filter by module, level, time and text and page newest first. A
 * MongoStubServer is started once, on the port from [MongoDbSetting], and shared by the tests that
 * need it. Tests in the "Logger" collection never run in parallel, which matters because each
 * Register call changes the engine that the static Logger writes to.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Log;
using MongoDB.Driver;
using Xunit;
using LogLevel = Evnerix.Middlelayer.Common.LogLevel;

namespace LogRedis.Tests
{
    [Collection("Logger")]
    public class LogTests
    {
        private static readonly object Gate = new object();
        private static MongoStub.MongoStubServer _mongo;

        /// <summary>The MongoDB stand-in on the port of [MongoDbSetting] (the engine and client connect to it).</summary>
        private static void StartMongo()
        {
            lock (Gate)
            {
                // The lock plus null check start the server once even when tests call this
                // concurrently; it is never stopped.
                if (_mongo != null) return;
                // Uses the Port value from [MongoDbSetting], or 27017 if it is absent.
                _mongo = new MongoStub.MongoStubServer(ConfigManager.GetValue<int>("MongoDbSetting", "Port", 27017));
                _mongo.Start();
            }
        }

        /// <summary>
        /// Polls up to 100 times, 100 ms apart (about 10 seconds), until done accepts the value. It
        /// returns the last value read either way, so a failing assert shows what was there.
        /// </summary>
        private static string WaitFor(Func<string> read, Func<string, bool> done)
        {
            string value = null;
            for (var i = 0; i < 100 && !done(value = read()); i++) Thread.Sleep(100);
            return value;
        }

        [Fact]
        public void TxtLogEngine_WritesModuleDailyFile()
        {
            var marker = "txt " + Guid.NewGuid().ToString("N");
            // Registering the engine first logs "module: KPI has been activated." at level I,
            // ahead of the test's own lines.
            Logger.RegisterTxtLogEngine(Module.KPI);
            Logger.WriteLineError(marker);
            Logger.WriteLineWarn(marker + " w");

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TxtLogs", "KPI", $"Log_{DateTime.Now:yyyyMMdd}.log");
            var text = WaitFor(() => File.Exists(file) ? File.ReadAllText(file) : "", t => t.Contains(marker + " w"));
            Assert.Contains("I ; module: KPI has been activated.", text);
            // Each line reads "[timestamp]-E ; message": 14 digits of date and time, a comma and 3
            // digits of milliseconds.
            Assert.Matches(new Regex(@"\[\d{14},\d{3}\]-E ; " + marker + "\r?\n"), text);
            Assert.Matches(new Regex(@"\[\d{14},\d{3}\]-W ; " + marker + " w\r?\n"), text);
        }

        [Fact]
        public void TxtLogEngine_KeepsWritingAfterTheFileWasLocked()
        {
            var marker = "txt " + Guid.NewGuid().ToString("N");
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TxtLogs", "IMS", $"Log_{DateTime.Now:yyyyMMdd}.log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // FileShare.None holds an exclusive lock while the engine registers and writes, so
            // those writes cannot reach the file; once the stream closes, the next write must
            // still land.
            using (new FileStream(file, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None))
            {
                Logger.RegisterTxtLogEngine(Module.IMS);
                Logger.WriteLineError(marker + " locked");
                // Gives the engine time to attempt the locked file before the lock is released.
                Thread.Sleep(500);
            }
            Logger.WriteLineError(marker + " after");
            Assert.Contains(marker + " after", WaitFor(() => File.ReadAllText(file), t => t.Contains(marker + " after")));
        }

        [Fact]
        public void MongoLogEngine_StoresRecords_GetLogsReadsThemBack()
        {
            StartMongo();
            var marker = "mongo " + Guid.NewGuid().ToString("N");
            // The query window starts a second before the write and ends a second after it, so the
            // stored time falls inside even with rounding.
            var start = DateTime.Now.AddSeconds(-1);
            Logger.RegisterLogEngine(Module.Tpm); // LogSetting Type=2
            Logger.WriteLineWarn(marker);

            // Reads right after the write; the unique marker makes total exactly 1 when the record
            // is stored.
            var logs = MongoDbClient.Instance.GetLogs(LogModule.MiddleLayer, ((int)Module.Tpm).ToString(), ((int)LogLevel.Warn).ToString(),
                marker, start, DateTime.Now.AddSeconds(1), out var total).ToList();
            Assert.Equal(1, total);
            var log = Assert.Single(logs);
            Assert.Equal(marker, log.Message);
            Assert.Equal("Warn", log.LevelName);
            Assert.Equal((int)LogLevel.Warn, log.Level);
            Assert.Equal("Tpm", log.Module);
            Assert.False(string.IsNullOrEmpty(log.Id));
            // Empty module and level strings disable those filters, so the activation message is
            // found by its text alone.
            Assert.Contains(MongoDbClient.Instance.GetLogs(LogModule.MiddleLayer, "", "", "module: Tpm has been activated.", start, DateTime.Now.AddSeconds(1), out _),
                l => l.LevelName == "Info");
        }

        [Fact]
        public void GetLogs_FiltersModuleLevelTimeContent_PagesNewestFirst()
        {
            StartMongo();
            var marker = Guid.NewGuid().ToString("N");
            // Records sit 30 hours before today's midnight, away from the records the other tests
            // write now.
            var t0 = DateTime.Now.Date.AddHours(-30);
            // Inserts straight into MiddleLayerLogs with an explicit Time instead of going through
            // Logger, so each record's time is exact.
            void Add(LogLevel level, Module module, int minutes, string text) =>
                MongoDbClient.Instance.MiddleLayerLogs.InsertOne(new LogMessage(level, module, $"{marker} {text}") { Time = t0.AddMinutes(minutes) });
            Add(LogLevel.Error, Module.CNC, -1, "before");
            Add(LogLevel.Error, Module.CNC, 0, "a");
            Add(LogLevel.Error, Module.CNC, 5, "b");
            Add(LogLevel.Error, Module.CNC, 10, "c");
            Add(LogLevel.Info, Module.CNC, 6, "info");
            Add(LogLevel.Error, Module.WMS, 7, "wms");
            Add(LogLevel.Error, Module.CNC, 11, "after");
            var end = t0.AddMinutes(10);
            string cnc = ((int)Module.CNC).ToString(), error = ((int)LogLevel.Error).ToString();

            // Page 1 with size 2: the CNC Error records from t0 to t0+10 are a, b and c, and
            // newest first gives c, b.
            var page1 = MongoDbClient.Instance.GetLogs(LogModule.MiddleLayer, cnc, error, marker, t0, end, out var total, 1, 2).ToList();
            Assert.Equal(3, total); // both bounds inclusive; other module, level and times left out
            Assert.Equal(new[] { marker + " c", marker + " b" }, page1.Select(l => l.Message));
            // Time comes back as a "yyyy-MM-dd HH:mm:ss" string, here t0+10 for record c.
            Assert.Equal(t0.AddMinutes(10).ToString("yyyy-MM-dd HH:mm:ss"), page1[0].Time);
            var page2 = MongoDbClient.Instance.GetLogs(LogModule.MiddleLayer, cnc, error, marker, t0, end, out total, 2, 2);
            Assert.Equal(marker + " a", Assert.Single(page2).Message);

            // toexcel: 1 returns every match without paging and leaves total 0. With no module or
            // level filter, the five records from 0 to 10 minutes come newest first: c at 10, wms
            // at 7, info at 6, b at 5, a at 0.
            var all = MongoDbClient.Instance.GetLogs(LogModule.MiddleLayer, "", "", marker, t0, end, out total, 1, 2, toexcel: 1).ToList();
            Assert.Equal(0, total);
            Assert.Equal(new[] { "c", "wms", "info", "b", "a" }, all.Select(l => l.Message.Substring(marker.Length + 1)));
            // Text that no record contains, or the Iot log module's collection, returns nothing.
            Assert.Empty(MongoDbClient.Instance.GetLogs(LogModule.MiddleLayer, cnc, error, marker + " zzz", t0, end, out total));
            Assert.Empty(MongoDbClient.Instance.GetLogs(LogModule.Iot, cnc, error, marker, t0, end, out total));
        }
    }
}
