/*
 * Checks the project database that the shared fixture builds. Every table the repositories name
 * must exist, the schema script must run again over existing tables, and a conflicting script or
 * an existing database name must be refused. The MySQL monitor must also write its running message
 * to the CNC text log. The fixture is shared through the Dapper910 collection, so DbCreated and
 * TablesCreated report the single drop-and-rebuild that runs before any test in the collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Dapper;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Log;
using Xunit;
using static DapperTests.DapperFixture;

namespace DapperTests
{
    [Collection("Dapper910")]
    public class DatabaseSetupTests
    {
        private readonly DapperFixture _fx;

        public DatabaseSetupTests(DapperFixture fx) => _fx = fx;

        [Fact]
        public void ProjectDatabase_BuiltFromShippedSchema_RerunnableAndServerChecked()
        {
            Assert.True(_fx.DbCreated);
            Assert.True(_fx.TablesCreated);
            using (var conn = new InitDbConfig().GetCustomDbConnection(Cid, Pid))
            {
                // Table names come only from this schema in information_schema, and the check
                // below ignores case because MySQL can store table name case differently depending
                // on server settings.
                var tables = conn.Query<string>("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = @DbName", new { DbName }).ToList();
                foreach (var table in new[] { DapperRepositoryBase.CncSliceSate, DapperRepositoryBase.CncDailySliceSate, DapperRepositoryBase.CncProductionTb,
                    DapperRepositoryBase.CncAlarmAnalysresult, DapperRepositoryBase.CncExceptionParamsSate, DapperRepositoryBase.KM_LabelCounter,
                    DapperRepositoryBase.KM_LocationAlarmTb, DapperRepositoryBase.KM_AlarmRecordData, DapperRepositoryBase.TMS_SlicePeriod,
                    DapperRepositoryBase.TMS_ProgramList, DapperRepositoryBase.LocationYieldTb, DapperRepositoryBase.LocationAlarmTb,
                    "RET_Retrospect", "complete", "evnerix_check_sn_trace", "evnerix_project_subtable" })
                {
                    Assert.Contains(table, tables, StringComparer.OrdinalIgnoreCase);
                }
            }

            // The script runs again over existing tables, both through InitDbConfig and through ProjectRepository,
            // which finds the database through Redis DBNameConfig.
            Assert.True(new InitDbConfig().InitTable(Cid, Pid));
            using (var repo = new ProjectRepository(Cid, Pid))
            {
                Assert.True(repo.InitTables(File.ReadAllText(SqlFile("Cid_Pid.sql"))));
                // A bare CREATE TABLE for a table that already exists fails, and InitTables
                // reports that as false rather than throwing.
                Assert.False(repo.InitTables("CREATE TABLE `complete` (id int)"));
                // The fixture has already created this database, so creating it again returns
                // false.
                Assert.False(repo.InitDataBase(DbName));
            }

            Logger.RegisterTxtLogEngine(Module.CNC);
            EvnerixMysqlMonitor.CheckRunning();
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TxtLogs", Module.CNC.ToString());
            var logged = false;
            // Polls up to 50 times at 100 ms, about 5 seconds, because the line may not yet be on
            // disk when CheckRunning returns.
            for (var i = 0; i < 50 && !logged; i++)
            {
                Thread.Sleep(100);
                logged = Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                    .Any(f => ReadShared(f).Contains("monitor: mysql service is running."));
            }
            Assert.True(logged);
        }

        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the file open while the logger still holds it for writing;
            // with the default share mode, opening such a file fails with an IOException.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
