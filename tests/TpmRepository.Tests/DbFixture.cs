/*
 * Gives the TPM repository tests a freshly created database and a service provider wired by
 * TpmRepositoryFactory, shared by every class in the tpmdb collection. Each test opens its own
 * scope and calls NewOrg. NewOrg seeds a separate project and returns its generated ids in an Org,
 * so tests share tables without reading each other's rows.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository;
using Xunit;

namespace TpmRepository.Tests
{
    /// <summary>
    /// Recreates the test database from the shipped schema files of the Repository and TpmRepository parts once per run, then
    /// joins the repositories to a service collection as the host does.
    /// </summary>
    public sealed class DbFixture : IDisposable
    {
        public ServiceProvider Provider { get; }
        /// <summary>
        /// Last project id handed out. Interlocked.Increment makes the ids 7001, 7002 and onward
        /// unique within the process, even when calls run in parallel.
        /// </summary>
        private static int _pid = 7000;

        public DbFixture()
        {
            var conn = ConfigManager.GetValue<string>("DbSetting", "DbConnection", string.Empty);
            var builder = new MySqlConnectionStringBuilder(conn);
            var db = builder.Database;
            // Cleared so the connection can open while the configured database is dropped and
            // created.
            builder.Database = string.Empty;
            Exec(builder.ConnectionString, $"DROP DATABASE IF EXISTS `{db}`; CREATE DATABASE `{db}` CHARACTER SET utf8mb4;");
            Exec(conn, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CreateSql", "ApiConfig.sql")));
            Exec(conn, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CreateSql", "ApiTpm.sql")));

            var services = new ServiceCollection();
            // All registrations come from TpmRepositoryFactory; nothing is registered by hand.
            TpmRepositoryFactory.Instance.Initialization(services);
            Provider = services.BuildServiceProvider();
        }

        private static void Exec(string conn, string sql)
        {
            using var c = new MySqlConnection(conn);
            c.Open();
            using var cmd = new MySqlCommand(sql, c);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Each test takes its own scope and disposes it with using.
        /// </summary>
        public IServiceScope Scope() => Provider.CreateScope();

        public void Dispose() => Provider.Dispose();

        /// <summary>
        /// A project of its own: section tree F/L/S, machine M1 on station S, user Tom (mid 501) in
        /// user group G. Returns the ids.
        /// </summary>
        public static Org NewOrg(IServiceProvider sp)
        {
            var db = sp.GetRequiredService<ApiTpmDbContext>();
            var o = new Org { Pid = System.Threading.Interlocked.Increment(ref _pid) };
            int parent = 0;
            foreach (var t in new[] { "F", "L", "S" })
            {
                // Sections are saved one at a time because each needs its parent's generated id: F
                // has parent 0, L sits under F and S under L, and the last id becomes the station.
                var s = new evnerix_project_level_section { projectid = o.Pid, parentid = parent, title = t, status = 1 };
                db.evnerix_project_level_section.Add(s);
                db.SaveChanges();
                parent = s.id;
            }
            o.Station = parent;
            var m = new evnerix_project_machine { projectid = o.Pid, title = "M1", status = 1, machinelevel = 1 };
            db.evnerix_project_machine.Add(m);
            db.SaveChanges();
            o.Machine = m.id;
            // The attribution ties the machine to station S; it is saved together with the user
            // group below.
            db.evnerix_project_machine_attribution.Add(new evnerix_project_machine_attribution { projectid = o.Pid, machine = m.id, station = o.Station, attribution = 1, status = 1 });
            var g = new evnerix_project_usergroup { projectid = o.Pid, title = "G", status = 1 };
            db.evnerix_project_usergroup.Add(g);
            db.SaveChanges();
            o.Group = g.id;
            // usergroupid holds the group id as text.
            db.evnerix_project_user.Add(new evnerix_project_user { projectid = o.Pid, mid = 501, name = "Tom", status = 1, usergroupid = g.id.ToString() });
            db.SaveChanges();
            return o;
        }
    }

    public class Org { public int Pid, Station, Machine, Group; }

    [CollectionDefinition("tpmdb")]
    public class DbCollection : ICollectionFixture<DbFixture> { }
}
