/*
 * Builds, at construction, the Redis client that each derived repository reads through. With
 * DbSetting:UseOneDb false, it connects to the semicolon-separated hosts of
 * DbClusterSetting:RedisHost. Otherwise it uses RedisSetting:ConnectionString with a pool size and
 * a default database appended. The constants are the key names that the repositories share.
 */
using CSRedis;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Common.Extensions;

namespace Evnerix.Middlelayer.Redis.Repositories
{
    /// <summary>
    /// Base of the per-project repositories. Each instance owns its client (the repositories dispose it), bound to
    /// the Redis database that the project's DbNameConfig names (redisDBName), else to RedisSetting:DefaultDatabase.
    /// </summary>
    public abstract class RedisRepositoryBase
    {
        public const string ApiSuccessHash = "ApiSuccess";
        public const string ApiFailedHash = "ApiFailed";
        public const string HashAlarmCondition = "AlarmCondition";
        public const string HashTMSToolCCInitializeConfig = "TMSToolCCInitializeConfig";
        public const string ZSetChangeToolsRecordName = "ChangeToolsRecord";
        public const string HashCNCEquipmentState = "CNCEquipmentState";

        protected int CompanyId { get; }
        protected int ProjectId { get; }
        protected CSRedisClient Client { get; }

        protected RedisRepositoryBase(int companyId, int projectId)
        {
            CompanyId = companyId;
            ProjectId = projectId;
            // UseOneDb defaults to true, so a missing setting takes the single-connection path
            // below.
            if (!ConfigManager.GetValue<bool>("DbSetting", "UseOneDb", true))
            {
                Client = new CSRedisClient(null, ConfigManager.GetValue<string>("DbClusterSetting", "RedisHost", "").Split(';'));
                return;
            }
            var db = RedisCache.Instance.GetDbName(companyId, projectId)?.RedisDbName;
            var database = string.IsNullOrWhiteSpace(db) ? ConfigManager.GetValue<int>("RedisSetting", "DefaultDatabase", 0) : db.ToInt();
            Client = new CSRedisClient(ConfigManager.GetValue<string>("RedisSetting", "ConnectionString", string.Empty)
                + $",poolsize={ConfigManager.GetValue<int>("RedisSetting", "PoolSize", 1)},defaultDatabase={database}");
        }
    }
}
