/*
 * Provides the base for the repositories: shared table-name constants, a server connection string
 * chosen from configuration, and methods that open MySQL connections. GetDbConnection looks up the
 * company and project's database name in the Redis cache on every call and appends it to the
 * connection string. GetBaseDbConnection opens the DbConnectionKM string as configured, with
 * nothing appended. Both return an already opened connection that the caller must dispose.
 */
using MySql.Data.MySqlClient;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Redis;
using System;
using System.Data;

namespace Evnerix.Middlelayer.Dapper
{
    /// <summary>
    /// 数据库连接基类
    /// </summary>
    public abstract class DapperRepositoryBase : IDisposable
    {
        public const string CncProductionTb = "CNC_Production";
        public const string CncExceptionParamsSate = "CNC_ExceptionParamsSate";
        public const string CncAlarmAnalysresult = "CNC_AlarmAnalysresult";
        public const string CncSliceSate = "CNC_SliceSate";
        public const string KmTrendTransferTb = "KM_TrendTransfer";
        public const string KM_LocationAlarmTb = "KM_LocationAlarm";
        public const string KM_AlarmRecordData = "KM_AlarmRecordData";
        public const string CncDailySliceSate = "CNC_DailySliceSate";
        public const string KM_LabelCounter = "KM_LabelCounter";
        public const string TMS_SlicePeriod = "TMS_SlicePeriod";
        public const string TMS_ProgramList = "TMS_ProgramList";

        /// <summary>
        /// 产量表
        /// </summary>
        public const string LocationYieldTb = "evnerix_location_yield";
        /// <summary>
        /// 报警表
        /// </summary>
        public const string LocationAlarmTb = "evnerix_location_alarm";

        /// <summary>
        /// Static, so all repositories share one value, and each constructor run assigns it again
        /// from configuration.
        /// </summary>
        private static string _dbConnection;

        private readonly int _companyId;
        private readonly int _projectId;

        protected DapperRepositoryBase(int companyId, int projectId)
        {
            // UseOneDb counts as true when it is not configured, which selects DbConnectionKM;
            // otherwise ClusterConnectionKM is used.
            if (ConfigManager.GetValue("DbSetting", "UseOneDb", true))
            {
                _dbConnection = ConfigManager.GetValue("DbSetting", "DbConnectionKM", string.Empty);
            }
            else
            {
                _dbConnection = ConfigManager.GetValue("DbClusterSetting", "ClusterConnectionKM", string.Empty);
            }

            // A missing or empty setting stops construction, so no repository exists without a
            // connection string.
            if (string.IsNullOrEmpty(_dbConnection))
            {
                throw new Exception("DbSetting about [ConnectionKM] not found.");
            }
            _companyId = companyId;
            _projectId = projectId;
        }

        public IDbConnection GetDbConnection()
        {
            try
            {

                // The database name is looked up on every call, giving a string such as "<server
                // settings>;database=<MysqlDbName>".
                var dbName = RedisCache.Instance.GetDbName(_companyId, _projectId);
                MySqlConnection conn = new MySqlConnection($@"{_dbConnection};database={dbName.MysqlDbName}");
                conn.Open();
                return conn;
            }
            catch (Exception e)
            {
                // Any failure, in the lookup or in Open, is rethrown with the company_project pair
                // and the original exception as text only, not as an inner exception.
                throw new Exception($@"connect mysql db {_companyId}_{_projectId} failed, error:" + e);
            }
        }

        public IDbConnection GetBaseDbConnection()
        {
            try
            {

                // Always reads DbConnectionKM, whatever UseOneDb says, and adds no database name.
                MySqlConnection conn = new MySqlConnection(ConfigManager.GetValue("DbSetting", "DbConnectionKM", string.Empty));
                conn.Open();
                return conn;
            }
            catch (Exception e)
            {
                throw new Exception($@"connect mysql BaseDb failed, error:" + e);
            }
        }

        /// <summary>
        /// Each subclass must supply Dispose; connections themselves are disposed by the using
        /// blocks in the callers.
        /// </summary>
        public abstract void Dispose();
    }
}
