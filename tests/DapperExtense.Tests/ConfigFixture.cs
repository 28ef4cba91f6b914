/*
 * Builds the shared environment for the "h002" test collection. It parses CommonSetting.ini into
 * section-prefixed keys, creates the two MySQL databases and runs the CreateSql scripts in them,
 * and opens a Redis client on database 7. It then rewrites config-centre.json so its connection
 * strings point at those databases and that Redis, serves the rewritten file from a local
 * ConfigCentreServer, and registers that URL with UniformConfigFactory. xUnit builds one instance
 * for all test classes in the collection, so Exec, Reset and the Redis client are shared by them.
 * Dispose stops only the server; the databases and Redis data remain.
 */
using ConfigCentre;
using CSRedis;
using Evnerix.CommonUtil.UniformConfigExtend;
using MySql.Data.MySqlClient;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Xunit;

namespace DapperExtense.Tests
{
    [CollectionDefinition("h002")]
    public class H002Collection : ICollectionFixture<ConfigFixture> { }

    /// <summary>
    /// Own databases (h002t_dw, h002t_mid) with the shipped schema, Redis database 7, and the config
    /// centre stand-in on a free port serving its shipped data pointed at them; the uniform config
    /// is registered with it.
    /// </summary>
    public class ConfigFixture : IDisposable
    {
        public const string DwDb = "h002t_dw", MidDb = "h002t_mid";
        public string Url { get; }
        public string RedisConn { get; }
        public CSRedisClient Redis { get; }
        private readonly string _adminConn;
        private readonly ConfigCentreServer _server;

        public ConfigFixture()
        {
            var ini = new System.Collections.Generic.Dictionary<string, string>();
            string section = "";
            // Keys are stored as "section:key", e.g. ConnectionString under [RedisSetting] becomes
            // "RedisSetting:ConnectionString". Lines without "=" or starting with ";" are skipped.
            // Only the first "=" splits, so values may contain "=". A repeated key keeps its last
            // value.
            foreach (var line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Setting", "CommonSetting.ini")).Select(l => l.Trim()))
            {
                if (line.StartsWith("[")) section = line.Trim('[', ']');
                else if (line.Contains('=') && !line.StartsWith(";")) ini[section + ":" + line.Split('=', 2)[0].Trim()] = line.Split('=', 2)[1].Trim();
            }
            // Exec and the rewritten config both append ";Database=name" to this string for each
            // database they target.
            _adminConn = ini["DbSetting:DbConnectionKM"];
            // Runs with no database selected, so the schema scripts below can then target each new
            // database by name; IF NOT EXISTS lets a later run reuse the databases.
            Exec($"CREATE DATABASE IF NOT EXISTS {DwDb}; CREATE DATABASE IF NOT EXISTS {MidDb};");
            Exec(Sql("CNC_SliceSate"), DwDb);
            Exec(Sql("evnerix_mid_dashboard"), MidDb);
            // Appending defaultDatabase=7 makes the fixture's own client and the config centre's
            // Redis entry use the same database.
            RedisConn = ini["RedisSetting:ConnectionString"] + ",defaultDatabase=7";
            Redis = new CSRedisClient(RedisConn);

            var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config-centre.json")));
            // Each child of CqrsSqlConfig is pointed at a database by ProjectName:
            // "DataProcessDbConfig" gets h002t_dw and every other project gets h002t_mid. Only the
            // "DbConnnectString" item of the first child's Items is rewritten, and First throws if
            // that item is absent.
            foreach (var db in data["CqrsSqlConfig"]["Children"].AsArray())
            {
                string name = (string)db["ProjectName"] == "DataProcessDbConfig" ? DwDb : MidDb;
                db["Children"][0]["Items"].AsArray().First(i => (string)i["ItemKey"] == "DbConnnectString")["ItemValue"] = _adminConn + ";Database=" + name;
            }
            data["RedisConfig"]["Items"][0]["ItemValue"] = RedisConn;
            // Adds an H002Test project with Port and Enabled items to the served data, in the same
            // ProjectName/Items/Children shape as the shipped entries.
            data["H002Test"] = JsonNode.Parse("{\"ProjectName\":\"H002Test\",\"Items\":[{\"ItemKey\":\"Port\",\"ItemValue\":\"3306\"},{\"ItemKey\":\"Enabled\",\"ItemValue\":\"1\"}],\"Children\":[]}");
            string file = Path.Combine(Path.GetTempPath(), "h002-config-centre.json");
            File.WriteAllText(file, data.ToJsonString());

            // Binding to port 0 makes the OS choose a free loopback port; the listener is stopped
            // at once so the server can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new ConfigCentreServer(port, file).Start();
            Url = $"http://127.0.0.1:{port}";
            // Registration comes after Start, so the URL already answers when it is registered.
            UniformConfigFactory.RegisterConfig(Url);
        }

        private static string Sql(string table) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CreateSql", table + ".sql"));

        public void Exec(string sql, string db = null)
        {
            // Each call opens and disposes its own connection. sql may hold several statements
            // separated by ";", as the constructor's CREATE DATABASE call does.
            using (var conn = new MySqlConnection(_adminConn + (db == null ? "" : ";Database=" + db)))
            {
                conn.Open();
                using (var cmd = new MySqlCommand(sql, conn)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Empties both tables and the job's Redis hash.</summary>
        public void Reset()
        {
            Exec("TRUNCATE TABLE CNC_SliceSate;", DwDb);
            Exec("TRUNCATE TABLE evnerix_mid_dashboard;", MidDb);
            Redis.Del("SliceSateDate");
        }

        public void Dispose() => _server.Dispose();
    }
}
