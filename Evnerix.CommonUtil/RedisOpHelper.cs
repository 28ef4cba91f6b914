using CSRedis;
using System;
using System.Collections.Concurrent;

namespace Evnerix.CommonUtil
{
    /// <summary>
    /// Redis hash access over CSRedisCore. The connection string is read from the current config
    /// source: section "RedisConfig", key "ConnectionString"; one client is kept per connection string.
    /// </summary>
    public class RedisOpHelper
    {
        private static readonly ConcurrentDictionary<string, CSRedisClient> _clients = new ConcurrentDictionary<string, CSRedisClient>();
        private readonly CSRedisClient _client;

        public RedisOpHelper()
        {
            string connStr = ConfigFactory.GetConfig()?.GetSectionKeyValue<string>("RedisConfig", "ConnectionString", null);
            if (string.IsNullOrEmpty(connStr))
            {
                throw new Exception("配置中不存在Redis连接：RedisConfig.ConnectionString");
            }
            _client = _clients.GetOrAdd(connStr, s => new CSRedisClient(s));
        }

        /// <summary>
        /// 获取哈希字段值，不存在时为null
        /// </summary>
        public string HGet(string key, string field)
        {
            return _client.HGet(key, field);
        }

        /// <summary>
        /// 设置哈希字段值，存储成功（含覆盖）返回true
        /// </summary>
        public bool HSet(string key, string field, string value)
        {
            return _client.HMSet(key, field, value);
        }
    }
}
