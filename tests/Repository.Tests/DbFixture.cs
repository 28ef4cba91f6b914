/*
 * Prepares one MySQL database and one service provider for every class in the cfgdb collection.
 * The constructor wipes the database named in the DbSetting connection string, loads the schema,
 * and registers the repositories. Tests then work through scopes taken from Scope().
 */
using System;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Repository;
using Xunit;

namespace Repository.Tests
{
    /// <summary>
    /// Recreates the test database from the shipped schema file once per run, then joins the
    /// repositories to a service collection as the host's Startup does.
    /// </summary>
    public sealed class DbFixture : IDisposable
    {
        public ServiceProvider Provider { get; }

        public DbFixture()
        {
            var conn = ConfigManager.GetValue<string>("DbSetting", "DbConnection", string.Empty);
            var builder = new MySqlConnectionStringBuilder(conn);
            var db = builder.Database;
            // The database may not exist yet, so the first statement connects with no database
            // selected.
            builder.Database = string.Empty;
            Exec(builder.ConnectionString, $"DROP DATABASE IF EXISTS `{db}`; CREATE DATABASE `{db}` CHARACTER SET utf8mb4;");
            // The schema script is read from CreateSql under the test output folder and runs as
            // one batch over the new, empty database.
            Exec(conn, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CreateSql", "ApiConfig.sql")));

            var services = new ServiceCollection();
            RepositoryFactory.Instance.Initialization(services);
            Provider = services.BuildServiceProvider();
        }

        private static void Exec(string conn, string sql)
        {
            using var c = new MySqlConnection(conn);
            c.Open();
            using var cmd = new MySqlCommand(sql, c);
            cmd.ExecuteNonQuery();
        }

        public IServiceScope Scope() => Provider.CreateScope();

        public void Dispose() => Provider.Dispose();
    }

    /// <summary>
    /// xUnit creates one DbFixture for all classes in the cfgdb collection and runs those classes
    /// one after another, so the database is built once per run.
    /// </summary>
    [CollectionDefinition("cfgdb")]
    public class DbCollection : ICollectionFixture<DbFixture> { }
}
