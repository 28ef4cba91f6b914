/*
 * Supplies the two SQL Server connection strings and the configuration lookups that the
 * repositories here build on. Both strings live in static fields, so all instances share them and
 * each constructor rewrites them from ConfigManager. Query methods call GetDbConnection or
 * GetDbConnection2 to get an already opened connection, and the repositories shown wrap it in
 * using. GetConfigPid and ExcelPath read further keys from the same configuration section on each
 * call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Middlelayer.Dapper.LannoNia
{
    public abstract class RepositoryBase : IDisposable
    {
        private static string _dbConnection;
        private static string _dbConnection2;


        public abstract void Dispose();

        protected RepositoryBase()
        {
            // Failures are logged and swallowed, so a missing setting does not stop construction.
            // If the first setting is empty, the throw skips the second read, and _dbConnection2
            // keeps whatever an earlier instance stored, or null if none did.
            try
            {
                _dbConnection = ConfigManager.GetValue("LannoNiaSqlConnection", "LannoNiaSqlConnection", string.Empty);
                if (string.IsNullOrEmpty(_dbConnection))
                {
                    throw new Exception("DbSetting about [LannoNiaSqlConnection] not found.");
                }
                _dbConnection2 = ConfigManager.GetValue("LannoNiaSqlConnection2", "LannoNiaSqlConnection2", string.Empty);
                if (string.IsNullOrEmpty(_dbConnection2))
                {
                    throw new Exception("DbSetting about [LannoNiaSqlConnection2] not found.");
                }
            }
            catch (Exception e)
            {
                Logger.WriteLineError(e.ToString());
            }
        }

        public IDbConnection GetDbConnection()
        {
            try
            {
                // The caller owns the returned open connection and must dispose it. An empty
                // string left by a failed constructor makes Open throw, which surfaces here as a
                // new exception whose message carries the original error only as text.
                var connection = new SqlConnection(_dbConnection);
                connection.Open();
                return connection;
            }
            catch (Exception e)
            {
                throw new Exception("LannoNiaSqlConnection1"+ $" connect to Open Norredex sqlserver failed, error:{e}");
            }
        }

        public IDbConnection GetDbConnection2()
        {
            try
            {
                var connection = new SqlConnection(_dbConnection2);
                connection.Open();
                return connection;
            }
            catch (Exception e)
            {
                throw new Exception("LannoNiaSqlConnection2" + $" connect to Open Norredex sqlserver failed, error:{e}");
            }
        }
        /// <summary>
        /// Read from the LannoNiaSqlConnection section. A missing value throws, and conversion of
        /// the text is left to ToInt.
        /// </summary>
        public int GetConfigPid()
        {
            string pid = ConfigManager.GetValue("LannoNiaSqlConnection", "ProjectId", string.Empty);
            if (string.IsNullOrEmpty(pid))
            {
                throw new Exception("DbSetting about [ProjectId] not found.");
            }
            return pid.ToInt();
        }
        /// <summary>
        /// Read from the LannoNiaSqlConnection section; an empty setting throws.
        /// </summary>
        public string ExcelPath()
        {
            string excelPath = ConfigManager.GetValue("LannoNiaSqlConnection", "ExcelPath", string.Empty);
            if (string.IsNullOrEmpty(excelPath))
            {
                throw new Exception("DbSetting about [ExcelPath] not found.");
            }
            return excelPath;
        }
    }
}
