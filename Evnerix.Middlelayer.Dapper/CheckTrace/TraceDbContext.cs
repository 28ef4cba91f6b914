/*
 * Supplies connections to two MySQL databases for the trace repositories: a per-tenant database
 * whose name is resolved through Redis for the company and project, and a shared middle database.
 * The constructor reads both connection strings from configuration into static fields, so every
 * new instance overwrites the values seen by all instances. Subclasses call GetDbConnection or the
 * query helpers, each of which opens a connection, runs one statement and disposes it; the
 * transaction helpers instead act on a connection the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Dapper;
using MySql.Data.MySqlClient;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Redis.RedisEntities;

namespace Evnerix.Middlelayer.Dapper.CheckTrace
{
    public abstract class TraceDbContext
    {
        private static string _dbConnection; // 数据库连接
        private static string _dbMidConnection; // 中间数据库连接
        private readonly int _companyId; // 客户ID
        private readonly int _projectId; // 工厂ID

        /// <summary>
        /// 初始化数据库连接
        /// </summary>
        /// <param name="companyId">客户ID</param>
        /// <param name="projectId">工厂ID</param>
        protected TraceDbContext(int companyId, int projectId)
        {
            // UseOneDb defaults to true, which selects DbConnectionKM; when it is false the
            // cluster connection string is used instead, and an empty value from either source
            // fails here.
            bool isOneDb = ConfigManager.GetValue<bool>("DbSetting", "UseOneDb", true);
            _dbConnection = isOneDb ? ConfigManager.GetValue<string>("DbSetting", "DbConnectionKM", string.Empty) : ConfigManager.GetValue<string>("DbClusterSetting", "ClusterConnectionKM", string.Empty);
            if (string.IsNullOrEmpty(_dbConnection))
            {
                throw new Exception("DbSetting about [DbConnectionKM] not found.");
            }
            _dbMidConnection = ConfigManager.GetValue<string>("DbSetting", "DbConnection", string.Empty);
            if (string.IsNullOrEmpty(_dbMidConnection))
            {
                throw new Exception("DbSetting about [DbConnection] not found.");
            }
            _companyId = companyId;
            _projectId = projectId;
        }

        /// <summary>
        /// 获取当前数据库名称
        /// </summary>
        /// <returns></returns>
        public string GetDbName()
        {
            // For company 12 and project 5 this yields "12_5"; GetDbConnection does not use it and
            // takes the database name from Redis instead.
            return $"{_companyId}_{_projectId}";
        }

        /// <summary>
        /// 获取MySQL连接
        /// </summary>
        /// <returns></returns>
        public IDbConnection GetMidDbConnection()
        {
            try
            {
                var conn = new MySqlConnection(_dbMidConnection ?? "");
                conn.Open();
                return conn;
            }
            catch (Exception ex)
            {
                // Any failure, including the open itself, is rethrown as a plain Exception whose
                // message carries the original exception's text.
                throw new Exception("connect mysql mid db failed, error:" + ex);
            }
        }

        public IDbConnection GetDbConnection()
        {
            try
            {
                // The Redis lookup sits inside the try, so a lookup failure is reported as a
                // connection failure naming the company and project.
                DbNameConfig dbName = RedisCache.Instance.GetDbName(_companyId,_projectId);
                var conn = new MySqlConnection(_dbConnection + ";database=" + dbName.MysqlDbName);
                conn.Open();
                return conn;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    $"connect mysql db {_companyId}_{_projectId} failed, error:{ex}");
            }
        }

        protected async Task<IEnumerable<T>> GetDataListAsync<T>(string sql)
        {
            // The connection is disposed only after the awaited query has finished.
            return await Task.Run(async () =>
            {
                using (var conn = GetDbConnection())
                {
                    return await conn.QueryAsync<T>(sql);
                }
            });
        }

        protected IEnumerable<T> GetDataList<T>(string sql)
        {
            using (var conn = GetDbConnection())
            {
                // Dapper's default buffered Query reads all rows before the connection is
                // disposed, so the returned sequence stays usable afterwards.
                return conn.Query<T>(sql);
            }
        }

        protected long Count(string table)
        {
            using (var conn = GetDbConnection())
            {
                return conn.ExecuteScalar<long>($"select count(1) from {table}");
            }
        }

        protected  string GetMidDataBaseName()
        {
            // Opens a full connection only to read the name of the database the mid connection
            // string selects.
            using (var conn = GetMidDbConnection())
            {
                return conn.Database;
            }
        }


        /// <summary>
        /// 开启事务
        /// </summary>
        /// <param name="conn">连接.</param>
        /// <returns></returns>
        public IDbTransaction BeginTransaction(IDbConnection conn)
        {
            // The connection must already be open; GetDbConnection and GetMidDbConnection both
            // return open ones.
            return conn.BeginTransaction();
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        /// <param name="tran">事务.</param>
        /// <param name="conn">连接.</param>
        public void Commit(IDbTransaction tran, IDbConnection conn)
        {
            tran.Commit();
        }

        /// <summary>
        /// 回滚
        /// </summary>
        /// <param name="tran">事务.</param>
        /// <param name="conn">连接.</param>
        public void Rollback(IDbTransaction tran, IDbConnection conn)
        {
            tran.Rollback();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public abstract void Dispose();
    }
}
