using MySql.Data.MySqlClient;
using Evnerix.CommonArchitect.DapperExtense;
using System;
using System.Data;
using System.Text.Json;

namespace Evnerix.DapperExtense.MysqlHelper
{
    /// <summary>
    /// Sql操作的工厂
    /// </summary>
    public class SqlFactory
    {
        /// <summary>
        /// 创建MySql的数据库连接
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        private static IDbConnection CreaterConn(string connStr)
        {
            return new MySqlConnection(connStr);
        }
        /// <summary>
        /// 常规创建工厂
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configName"></param>
        /// <returns></returns>
        public static SqlHelper<T> CreateInstance<T>(string configName) where T : class
        {
            var dbConfig = DBConfig.Configs.GetConfig(configName);
            // Fails early, because a null config cannot be used to build the operating instance.
            if (dbConfig == null)
                throw new Exception($"配置文件中不存在连接客户端名为：{configName}");

            var dbInstance = ZuseDbContext.CreateDbOperateInstance(CreaterConn, dbConfig);
            return new SqlHelper<T>(dbInstance);
        }

        /// <summary>
        /// 创建Sql 访问实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="configName">配置文件的键</param>
        /// <param name="dataBaseName">数据库名称</param>
        /// <returns></returns>
        public static SqlHelper<T> CreateInstance<T>(string configName, string dataBaseName) where T : class
        {
            var dbConfig = DBConfig.Configs.GetConfig(configName);
            if (dbConfig == null)
                throw new Exception($"配置文件中不存在连接客户端名为：{configName}");
            // A copy takes the new database name, so the entry held in DBConfig.Configs keeps its
            // own for later and concurrent callers.
            dbConfig = JsonSerializer.Deserialize<CqrsDbConfig>(JsonSerializer.Serialize(dbConfig)).RefreshDataBaseName(dataBaseName);

            // CreaterConn is passed as a factory, so each MySqlConnection is built from whichever
            // read or write string the context chooses.
            var dbInstance = ZuseDbContext.CreateDbOperateInstance(CreaterConn, dbConfig);
            return new SqlHelper<T>(dbInstance);
        }
    }
}
