/*
 * Builds the shared setup for scheduler job tests. It recreates the mid and project MySQL
 * databases from the CreateSql scripts, registers each test project in the Redis DbNameConfig hash
 * so every one resolves to the single project database, and starts push, SMTP and config centre
 * servers on fixed local ports. Tests seed rows with SeedProject and Exec, choose the one job to
 * enable with Schedule, and run it in-process with RunJob or as a separate process with
 * StartExample. They then check the effects through Query, WaitFor and Sent. Schedule rewrites the
 * JSON file the config centre server was started on, so it must be called before each run that
 * needs a different job set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Redis.RedisEntities;
using ConfigCentre;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Schedule.Example;
using MySqlConnector;
using PushStandIn;
using Xunit;

namespace Schedule.Tests
{
    /// <summary>
    /// Recreates this project's databases from the shipped schema files (Repository and TpmRepository on the mid database,
    /// the Dapper part's project schema on the project database), lists the test projects in Redis hash DBNameConfig
    /// and starts the push, SMTP and config centre stand-ins in-process.
    /// </summary>
    public sealed class JobFixture : IDisposable
    {
        public const int Cid = 916;
        /// <summary>
        /// Eight project ids, each registered in Redis and all mapped to ProjectDb; a test seeds
        /// the ones it uses with SeedProject.
        /// </summary>
        public static readonly int[] Projects = { 916, 917, 918, 919, 920, 921, 922, 923 };
        public const string ProjectDb = "evnerix_h016_p";
        /// <summary>
        /// Mid database connection read from configuration; the constructor drops and recreates its
        /// database, so it has to name a throwaway test schema.
        /// </summary>
        public readonly string Conn = ConfigManager.GetValue("DbSetting", "DbConnection", string.Empty);
        /// <summary>
        /// Same server and credentials as Conn but with ProjectDb as the database; set once in the
        /// constructor.
        /// </summary>
        public readonly string ProjectConn;
        public PushServer Push { get; }
        public SmtpServer Smtp { get; }
        /// <summary>
        /// Has to match the port given to ConfigCentreServer in the constructor; RunJob and
        /// StartExample hand this URL to the scheduler.
        /// </summary>
        public const string ConfigCentreUrl = "http://127.0.0.1:18198";
        private readonly ConfigCentreServer _configCentre;
        /// <summary>
        /// Temp file the config centre server serves; Schedule overwrites it before each run.
        /// </summary>
        private readonly string _configData = Path.Combine(Path.GetTempPath(), "h016-config-centre.json");

        public JobFixture()
        {
            var builder = new MySqlConnectionStringBuilder(Conn);
            var mid = builder.Database;
            // With no database named, the connection can open while the target databases are
            // dropped and created.
            builder.Database = string.Empty;
            // Both databases are dropped before they are created, so rows from an earlier run are
            // gone and the schema scripts start on empty schemas.
            Exec(builder.ConnectionString, $"DROP DATABASE IF EXISTS `{mid}`; CREATE DATABASE `{mid}` CHARACTER SET utf8mb4; DROP DATABASE IF EXISTS `{ProjectDb}`; CREATE DATABASE `{ProjectDb}` CHARACTER SET utf8mb4;");
            builder.Database = ProjectDb;
            ProjectConn = builder.ConnectionString;
            // Schema scripts are read from the CreateSql folder beside the test binaries.
            string Sql(string name) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CreateSql", name));
            // The two mid scripts run on Conn and Cid_Pid.sql runs on the project database; each
            // script is sent whole as one command.
            Exec(Conn, Sql("ApiConfig.sql"));
            Exec(Conn, Sql("ApiTpm.sql"));
            Exec(ProjectConn, Sql("Cid_Pid.sql"));

            // Clearing the hash first leaves only this run's projects in it.
            RedisCache.Client.Del(RedisCache.DbNameConfigHash);
            foreach (var pid in Projects)
            {
                // Every project shares Redis database name 11 and MySQL database ProjectDb, so
                // their rows are told apart by project id columns.
                RedisCache.Instance.AddDbNameConfig(new DbNameConfig { Cid = Cid, Pid = pid, CompanyName = "h016", RedisDbName = "11", MysqlDbName = ProjectDb });
            }
            // Fixed ports: push 18197, SMTP 18125 and config centre 18198, the last matching
            // ConfigCentreUrl.
            Push = new PushServer(18197).Start();
            Smtp = new SmtpServer(18125).Start();
            _configCentre = new ConfigCentreServer(18198, _configData).Start();
        }

        public static void Exec(string conn, string sql, object args = null)
        {
            using var c = new MySqlConnection(conn);
            c.Open();
            using var cmd = new MySqlCommand(sql, c);
            foreach (var p in args?.GetType().GetProperties() ?? new System.Reflection.PropertyInfo[0])
            {
                cmd.Parameters.AddWithValue("@" + p.Name, p.GetValue(args));
            }
            cmd.ExecuteNonQuery();
        }

        public void Exec(string sql, object args = null) => Exec(Conn, sql, args);

        /// <summary>Rows of a query as column -> value.</summary>
        public static List<Dictionary<string, object>> Query(string conn, string sql)
        {
            using var c = new MySqlConnection(conn);
            c.Open();
            using var cmd = new MySqlCommand(sql, c);
            using var r = cmd.ExecuteReader();
            var rows = new List<Dictionary<string, object>>();
            while (r.Read())
            {
                // Each row maps column name to value by ordinal. SQL NULL comes back as
                // DBNull.Value, and two columns with the same name make ToDictionary throw, so
                // duplicates need aliases.
                rows.Add(Enumerable.Range(0, r.FieldCount).ToDictionary(r.GetName, r.GetValue));
            }
            return rows;
        }

        public List<Dictionary<string, object>> Query(string sql) => Query(Conn, sql);

        /// <summary>
        /// Has the config centre serve the shipped schedule configuration with only this job marked
        /// IsRun, and every library marked libraryIsRun.
        /// </summary>
        public void Schedule(string typeName, bool libraryIsRun = true)
        {
            // Each call starts from the shipped config-centre.json, so no flags carry over from an
            // earlier Schedule call.
            var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config-centre.json")));
            foreach (var lib in data["ScheduleAllConfig"]["Children"].AsArray())
            {
                // Every library's IsRun item is set from libraryIsRun; First throws
                // InvalidOperationException if a library has no IsRun item.
                lib["Items"].AsArray().First(i => (string)i["ItemKey"] == "IsRun")["ItemValue"] = libraryIsRun ? "true" : "false";
                foreach (var items in lib["Children"].AsArray().Select(job => job["Items"].AsArray()))
                {
                    // A job is switched on when any of its item values equals typeName, so it is
                    // matched by the type name stored in its items; every other job is switched
                    // off.
                    items.First(i => (string)i["ItemKey"] == "IsRun")["ItemValue"] = items.Any(i => (string)i["ItemValue"] == typeName) ? "true" : "false";
                }
            }
            // Written to the file the config centre server was started with.
            File.WriteAllText(_configData, data.ToJsonString());
        }

        /// <summary>Runs a job through the scheduler example; the job must run through.</summary>
        public void RunJob(string typeName)
        {
            Schedule(typeName);
            // RunOnce returns results keyed by job type name, and the assertion requires a null
            // entry for this job.
            Assert.Null(ScheduleHost.RunOnce(ConfigCentreUrl)[typeName]);
        }

        /// <summary>
        /// Starts the scheduler example as its own process, as README runs it, with only this job on.
        /// </summary>
        public Process StartExample(string typeName)
        {
            Schedule(typeName);
            var example = Path.Combine(AppContext.BaseDirectory, "Evnerix.Schedule.Example.dll");
            // The caller owns the returned process and has to stop it; standard output is
            // redirected so the test can read the example's console.
            return Process.Start(new ProcessStartInfo("dotnet", $"\"{example}\" {ConfigCentreUrl}") { RedirectStandardOutput = true });
        }

        /// <summary>Waits up to 30 s for a condition (jobs that run on their own thread).</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            // 150 checks 200 ms apart give the 30 s limit; the condition is tested before each
            // sleep, so a condition that is already true returns at once.
            for (var i = 0; i < 150; i++)
            {
                if (condition()) return true;
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>
        /// A station with one machine, users in one group with their app accounts (online or not), an
        /// all-day shift on the station today and the project's push configuration.
        /// </summary>
        public void SeedProject(int pid, int issendSms, params (int mid, bool online)[] users)
        {
            // One id, pid * 10 + 1, serves as machine, section, station, user group, shift and
            // working group, so pid 916 gives 9161; different pids keep these ids apart.
            int id = pid * 10 + 1;
            // employs is the user mids joined by commas with a trailing comma, so users 1 and 2
            // give "1,2,". The push row's appkey is "key" + pid, which Sent matches.
            Exec("INSERT INTO evnerix_project (id, title, language, status) VALUES (@pid, 'P', 0, 1);" +
                 "INSERT INTO evnerix_project_machine (id, projectid, title, machinelevel, status) VALUES (@id, @pid, 'M1', 1, 1);" +
                 "INSERT INTO evnerix_project_level_section (id, projectid, title, parentid, status) VALUES (@id, @pid, 'S1', 0, 1);" +
                 "INSERT INTO evnerix_project_machine_attribution (projectid, machine, station, attribution, status) VALUES (@pid, @id, @id, 1, 1);" +
                 "INSERT INTO evnerix_project_usergroup (id, projectid, title, status) VALUES (@id, @pid, 'G1', 1);" +
                 "INSERT INTO evnerix_project_shift (id, projectid, title, start_time, end_time, status) VALUES (@id, @pid, 'Day', 0, 0, 1);" +
                 "INSERT INTO evnerix_project_working_relation_machine (projectid, section, workgroup_id, station, machine, employs, status) VALUES (@pid, @id, @id, @id, @id, @employs, 1);" +
                 "INSERT INTO evnerix_app_project_config (appkey, appsecret, issendSMS, signid, projectId, status) VALUES (@key, 'secret', @sms, 7, @pid, 1);",
                new { pid, id, key = "key" + pid, sms = issendSms, employs = string.Join(",", users.Select(u => u.mid)) + "," });
            // For each user: a project user, an app account and a calendar entry for today on the
            // project's shift.
            foreach (var (mid, online) in users)
            {
                // Mobile is 138 followed by mid padded to eight digits, so mid 5 gives
                // 13800000005. refresh_time is the only difference between online and offline
                // users: now, or one day back.
                Exec("INSERT INTO evnerix_project_user (mid, name, usergroupid, sectionid, projectid, mobile, work_email, status) VALUES (@mid, @name, @grp, @id, @pid, @mobile, @mail, 1);" +
                     "INSERT INTO evnerix_app_project_user (mid, appkey, openid, projectId, refresh_time, status) VALUES (@mid, @reg, @open, @pid, @refresh, 1);" +
                     "INSERT INTO evnerix_project_working_calendar (working_group, user_mid, date, shift_id, project_id, status) VALUES (@id, @mid, CURDATE(), @id, @pid, 1);",
                    new { mid, pid, id, name = "u" + mid, grp = id.ToString(), mobile = "138" + mid.ToString("D8"), mail = $"u{mid}@h016.test", reg = "reg" + mid, open = "open" + mid, refresh = online ? DateTime.Now : DateTime.Now.AddDays(-1) });
            }
        }

        /// <summary>
        /// For wechat the app key test compares a record with itself, so records of any project
        /// pass; for other services only records sent with key "key" + pid are kept.
        /// </summary>
        public List<PushRecord> Sent(string service, int pid) => Push.Sent.Where(r => r.Service == service && r.AppKey == (service == "wechat" ? r.AppKey : "key" + pid)).ToList();

        /// <summary>
        /// Stops the three servers only; the databases and Redis entries stay until the next
        /// fixture drops and rewrites them.
        /// </summary>
        public void Dispose()
        {
            Push.Dispose();
            Smtp.Dispose();
            _configCentre.Dispose();
        }
    }

    /// <summary>
    /// Test classes marked [Collection("jobs")] share one JobFixture, and xUnit does not run them
    /// in parallel, which the fixed ports and shared databases depend on.
    /// </summary>
    [CollectionDefinition("jobs")]
    public class JobCollection : ICollectionFixture<JobFixture> { }
}
