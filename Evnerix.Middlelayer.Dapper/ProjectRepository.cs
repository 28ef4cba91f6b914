/*
 * Creates a database and runs setup scripts against it, reporting success as a bool. Any exception
 * is swallowed and turned into false.
 */
using System;
using Dapper;
using Evnerix.Middlelayer.Dapper.Data;
using Evnerix.Middlelayer.Dapper.SearchCondition;

namespace Evnerix.Middlelayer.Dapper
{
    public class ProjectRepository : DapperRepositoryBase
    {
        public ProjectRepository(int companyId, int projectId) : base(companyId, projectId)
        {
        }

        /// <summary>
        /// 初始化一个新的数据库中生产线
        /// </summary>
        /// <param name="sql">数据脚本</param>
        /// <returns>创建成功返回true</returns>
        public bool InitTables(string sql)
        {
            try
            {
                // The whole script runs in one Execute call without a transaction, so a failure
                // partway leaves the earlier statements applied.
                using (var conn = GetDbConnection())
                {
                    // Execute returns affected rows; CREATE TABLE statements affect none, so only an
                    // error (below) reports false.
                    if (conn.Execute(sql) < 0)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 创建DataBase
        /// </summary>
        /// <param name="name">databse名称</param>
        /// <returns>创建成功返回true</returns>
        public bool InitDataBase(string name)
        {
            // Backticks in the name are doubled so the whole name stays inside one quoted
            // identifier; for example, a`b becomes `a``b`.
            var sql = @"CREATE DATABASE `" + name?.Replace("`", "``") + "` CHARACTER SET 'utf8' COLLATE 'utf8_general_ci';";
            try
            {
                // Runs on the connection from GetBaseDbConnection, not on the GetDbConnection
                // connection used by InitTables.
                using (var conn = GetBaseDbConnection())
                {
                    // MySQL reports one affected row for a successful CREATE DATABASE, so zero is
                    // treated as failure.
                    if (conn.Execute(sql) == 0)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public override void Dispose()
        {
        }
    }
}
