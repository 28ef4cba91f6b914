using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Dapper;
using Evnerix.Middlelayer.Dapper;
using Evnerix.Middlelayer.Dapper.CheckTrace.Repostriories;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Redis.RedisEntities;
using Xunit;

namespace DapperTests
{
    /// <summary>
    /// Company 910 / project 910 is this project's own: Redis DBNameConfig "910_910" names MySQL database 910_910 and
    /// Redis database 10. The project database is dropped and built again through InitDbConfig from the shipped
    /// CreateSql/Cid_Pid.sql; the mid table of the SN trace join comes from CreateSql/Mid.sql.
    /// </summary>
    public class DapperFixture
    {
        public const int Cid = 910, Pid = 910, RedisDb = 10;
        public const string DbName = "910_910";
        public static readonly DateTime Day = new DateTime(2026, 1, 5);
        public bool DbCreated { get; }
        public bool TablesCreated { get; }

        public DapperFixture()
        {
            RedisCache.Instance.AddDbNameConfig(new DbNameConfig { Cid = Cid, Pid = Pid, CompanyName = "h010", MysqlDbName = DbName, RedisDbName = RedisDb.ToString() });
            var init = new InitDbConfig();
            using (var conn = init.GetBaseDbConnection())
            {
                conn.Execute($"DROP DATABASE IF EXISTS `{DbName}`");
            }
            DbCreated = init.InitDb(Cid, Pid);
            TablesCreated = init.InitTable(Cid, Pid);
            using (var mid = new TraceDetailRepository(Cid, Pid).GetMidDbConnection())
            {
                mid.Execute(File.ReadAllText(SqlFile("Mid.sql")));
                mid.Execute("DELETE FROM evnerix_check_sn_trace_inspection WHERE projectid = @Pid", new { Pid });
            }
        }

        public static string SqlFile(string name) => Path.Combine(AppContext.BaseDirectory, "CreateSql", name);

        /// <summary>Runs seed SQL against the project database (param may be a list: one run per item).</summary>
        public static int Exec(string sql, object param = null)
        {
            using (var conn = new InitDbConfig().GetCustomDbConnection(Cid, Pid))
            {
                return conn.Execute(sql, param);
            }
        }

        /// <summary>"yyyy-MM-dd HH:mm:ss" of Day plus hours and minutes.</summary>
        public static string T(int hour, int minute = 0) => At(hour, minute).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

        public static DateTime At(int hour, int minute = 0) => Day.AddHours(hour).AddMinutes(minute);

        /// <summary>Runs the action with a culture whose dates and decimals differ from the invariant form.</summary>
        public static void InGermanCulture(Action action)
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = saved; }
        }
    }

    [CollectionDefinition("Dapper910")]
    public class DapperCollection : ICollectionFixture<DapperFixture>
    {
    }
}
