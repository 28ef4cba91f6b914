/*
 * Opens MySQL connections and creates a per-project database with its tables. GetConnectStr reads
 * a base connection string from configuration. GetBaseDbConnection uses that string as it is, and
 * GetCustomDbConnection adds a database named companyId_projectId to it. InitDb creates that
 * database over the base connection, and InitTable then runs the bundled SQL script inside it, so
 * InitDb must be called before InitTable.
 */
namespace Evnerix.Middlelayer.Dapper
{
    using Evnerix.Middlelayer.Common.Configuration;
    using System.Data;
    using global::Dapper;
    using Evnerix.Middlelayer.Common.Log;
    using Evnerix.Middlelayer.Log;
    using MySql.Data.MySqlClient;
    using System.IO;
    using System;

    public class InitDbConfig
    {
        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <returns></returns>
        private string GetConnectStr()
        {
            string connStr;
            // UseOneDb defaults to true, so the single-database key is read when the setting is
            // absent; otherwise the cluster key is read.
            if (ConfigManager.GetValue<bool>("DbSetting", "UseOneDb", true))
            {
                connStr = ConfigManager.GetValue<string>("DbSetting", "DbConnectionKM", string.Empty);
            }
            else
            {
                connStr = ConfigManager.GetValue<string>("DbClusterSetting", "ClusterConnectionKM", string.Empty);
            }

            // If the chosen key is missing or empty, an exception is thrown instead of returning
            // an unusable connection string.
            if (string.IsNullOrEmpty(connStr))
            {
                throw new Exception("DbSetting about [ConnectionKM] not found.");
            }

            return connStr;
        }

        public IDbConnection GetCustomDbConnection(int companyId, int projectId)
        {
            try
            {
                // For company 12 and project 7 this appends ";database=12_7", the same name InitDb
                // creates.
                var mysqlConn = new MySqlConnection(GetConnectStr() + ";database=" + string.Format("{0}_{1}", companyId, projectId));
                mysqlConn.Open();
                return mysqlConn;
            }
            catch (Exception e)
            {
                // The inner exception's full text, stack included, is concatenated into the new
                // message; the original exception object is not attached as InnerException.
                throw new Exception(string.Format("connect mysql db {0}_{1} failed, error:", companyId, projectId) + e);
            }
        }

        public IDbConnection GetBaseDbConnection()
        {
            try
            {
                var mysqlConn = new MySqlConnection(GetConnectStr());
                mysqlConn.Open();
                return mysqlConn;
            }
            catch (Exception e)
            {
                throw new Exception("connect mysql BaseDb failed, error:" + e);
            }
        }

        public bool InitDb(int companyId, int projectId)
        {
            string sql = string.Format("create database {0}_{1};", companyId, projectId);
            // Success is read from the affected-row count that MySQL reports for CREATE DATABASE.
            // If the database already exists, the statement raises an error rather than returning
            // false.
            return GetBaseDbConnection().Execute(sql) > 0;
        }

        public bool InitTable(int companyId, int projectId)
        {
            string sql = string.Empty;
            // The script is looked up in a CreateSql folder under the application's base
            // directory; if the file is missing, the method throws instead of returning false.
            var sqlFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CreateSql", "Cid_Pid.sql");
            if (File.Exists(sqlFilePath))
            {
                sql = File.ReadAllText(sqlFilePath);
                // The project database must already exist, so InitDb has to run first. CREATE TABLE
                // statements affect no rows, so success is the script running without an error.
                return GetCustomDbConnection(companyId, projectId).Execute(sql) >= 0;
            }
            else
            {
                throw new Exception("建表文件不存在!");
            }
        }
    }
}
