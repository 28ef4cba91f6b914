/*
 * Wraps one CSRedis client that every instance shares through static fields, and uses it for login
 * tokens and for several Redis hashes: database-name configs, allowed hosts, licenses and module
 * settings. Each read of Client runs under a lock. It rebuilds the connection when the previous
 * read is more than 150 seconds old and otherwise renews the timestamp, so every method that goes
 * through Client passes that check. The constructor reads connection settings from configuration
 * and connects. Connect builds a client only while none is held, either from one connection string
 * or from a host list. GetTokenValue parses token values as four '_'-separated numbers, and
 * AddFailedAPI uses them to log failures per project.
 */
using System;

namespace Evnerix.Middlelayer.Redis
{
    using CSRedis;
    using Evnerix.Middlelayer.Log;
    using Evnerix.Middlelayer.Redis.RedisEntities;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Helpers;
    using Common.Extensions;
    using Repositories;
    using Common.Configuration;

    public class RedisCache : IDisposable
    {
        /// <summary>
        /// Guards DoDispose so that Dispose and the finalizer release the shared client at most
        /// once per instance.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// redis服务器连接字符串
        /// </summary>
        private static string _connectionStr;
        /// <summary>
        /// 默认数据库
        /// </summary>
        private readonly int _defaultDataBase;

        /// <summary>
        /// 连接池大小
        /// </summary>
        private readonly int _poolSize;

        /// <summary>
        /// token过期时间
        /// </summary>
        private readonly int _expiryMinutes;

        private ConcurrentDictionary<string, TokenValue> tokens;

        private ApiCountRepository apiCountRepository;

        /// <summary>
        /// Idle limit in seconds: a Client read more than 150 seconds after the previous one
        /// disposes the old client and connects again.
        /// </summary>
        private static int timeOut = 150;

        /// <summary>
        /// Static, so one connection serves all RedisCache instances, and it is replaced or
        /// disposed for all of them at once.
        /// </summary>
        private static CSRedisClient _client = null;
        /// <summary>
        /// Time of the last Client read or assignment; null means no client is set up, so the next
        /// read connects.
        /// </summary>
        private static DateTime? initDate = null;
        private static readonly object _clientLock = new object();
        /// <summary>
        /// Called only under _clientLock from the Client getter. Example: a read at 10:00:00
        /// followed by one at 10:02:40 is 160 seconds apart, over the limit of 150, so the client
        /// is rebuilt; a follow-up at 10:01:00 would only move initDate forward.
        /// </summary>
        private static void JudgeClientState()
        {
            // No timestamp yet: Connect builds the client, and the Client setter it goes through
            // records initDate.
            if (!initDate.HasValue)
            {
                _client = null;
                Connect();
                return;
            }
            if (DateTime.Now.AddSeconds(-timeOut) > initDate.Value)
            {
                // Idle too long: the old client is disposed and dropped before Connect builds a
                // new one.
                _client?.Dispose();
                _client = null;
                Connect();
                return;
            }
            // A recent read keeps the client and restarts the idle window, so regular use never
            // triggers a rebuild.
            initDate = DateTime.Now;
        }
        public static CSRedis.CSRedisClient Client
        {
            get
            {
                // The lock is reentrant for the same thread, so Connect can assign Client and read
                // it again from inside this getter without blocking.
                lock (_clientLock)
                {
                    JudgeClientState();
                    return _client;
                }
            }
            set
            {
                lock (_clientLock)
                {
                    _client = value;
                    initDate = DateTime.Now;
                }
            }
        }

        ~RedisCache()
        {
            // On the finalizer path this also clears the static client, so collecting any
            // unreferenced RedisCache drops the connection the other instances share.
            DoDispose();
        }

        void DoDispose()
        {
            if (!_disposed)
            {
                // The shared client is disposed and cleared, so the next read of Client
                // builds a new connection.
                lock (_clientLock)
                {
                    _client?.Dispose();
                    _client = null;
                    initDate = null;
                }
                // The per-instance dictionary and repository are dropped; the static connection
                // string stays for later connects.
                tokens = null;
                apiCountRepository = null;
                _disposed = true;
            }
        }
        public RedisCache()
        {
            // With UseOneDb, which defaults to true, the single-server connection string is built
            // here; otherwise Connect takes the host-list path through GetClusterRedis, and
            // _connectionStr is not set here.
            if (Common.Configuration.ConfigManager.GetValue<bool>("DbSetting", "UseOneDb", true))
            {
                _connectionStr = Common.Configuration.ConfigManager.GetValue<string>("RedisSetting", "ConnectionString", string.Empty);
                if (string.IsNullOrEmpty(_connectionStr))
                {
                    // A missing or empty string stops construction before any connection attempt.
                    throw new Exception("Redis connection string not found.");
                }
                _poolSize = Common.Configuration.ConfigManager.GetValue<int>("RedisSetting", "PoolSize", 1);
                _defaultDataBase = Common.Configuration.ConfigManager.GetValue<int>("RedisSetting", "DefaultDatabase", 0);
                // Example: PoolSize 5 and DefaultDatabase 2 append ',poolsize=5,defaultDatabase=2'
                // to the configured string; the defaults give ',poolsize=1,defaultDatabase=0'.
                _connectionStr += $",poolsize={_poolSize},defaultDatabase={_defaultDataBase}";
            }
            // Only the first construction, or one made after the shared client was disposed,
            // connects here; later instances reuse the static client.
            if (_client == null)
            {
                Connect();
            }
            // The default is 12 hours 30 minutes, or 750 minutes, which AddToken and ResetToken
            // turn into 45000 seconds.
            _expiryMinutes = Common.Configuration.ConfigManager.GetValue<int>("RedisSetting", "TokenExpiryMinutes", 60 * 12 + 30);
            tokens = new ConcurrentDictionary<string, TokenValue>();

        }

        /// <summary>
        /// 获取集群链接
        /// </summary>
        /// <returns></returns>
        public static CSRedisClient GetClusterRedis()
        {
            // When the setting is empty or blank, nothing is built and the current Client is
            // returned.
            var redisHost = Common.Configuration.ConfigManager.GetValue<string>("DbClusterSetting", "RedisHost", "");
            if (!string.IsNullOrWhiteSpace(redisHost))
            {
                // Example: 'a:6379;b:6379' becomes two entries, which are passed as the second
                // constructor argument with a null connection string.
                var redisHostArray = redisHost.Split(';').ToArray();
                var redisClusterHosts = new string[redisHostArray.Length];
                for (int i = 0; i < redisHostArray.Length; i++)
                {
                    redisClusterHosts[i] = redisHostArray[i];
                }
                // Assigning through Client also stamps initDate, so the read on the next line does
                // not rebuild it.
                Client = new CSRedisClient(null, redisClusterHosts);
            }
            return Client;
        }

        /// <summary>
        /// 链接redis，获取链接对象
        /// </summary>
        public static void Connect()
        {
            try
            {
                // A held client is kept as it is, so calling Connect before each use, as AddToken
                // does, costs only this check.
                if (_client == null)
                {
                    if (Common.Configuration.ConfigManager.GetValue<bool>("DbSetting", "UseOneDb", true))
                    {
                        Client = new CSRedisClient(_connectionStr);
                        var node = Client.Nodes.FirstOrDefault();
                        // Only the first node's pool policy is changed; when Nodes is empty, node
                        // is the default pair with a null Value, so nothing is set.
                        if (node.Value?.Policy != null)
                        {
                            node.Value.Policy.IsThrowGetTimeoutException = false;
                        }
                    }
                    else
                    {
                        Client = GetClusterRedis();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad connection string, comes out as a plain Exception
                // that carries only the original message.
                throw new Exception("connect redis failed:" + ex.Message);
            }
        }

        /// <summary>
        /// 添加token
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddToken(string key, string value)
        {
            Connect();
            // The key is stored with the configured expiry in seconds, e.g. 750 minutes gives
            // 45000, and an existing key is overwritten.
            Client.Set(key, value, (int)TimeSpan.FromMinutes(_expiryMinutes).TotalSeconds);
            GetTokenValue(key);
        }

        /// <summary>
        /// 检查token是否失效
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool IsValidToken(string token)
        {
            try
            {
                var value = Client?.Get(token);
                // A token is valid only when the key exists and its value does not start with
                // 'Token_'. A missing key, a null client or a Redis error gives false, and the
                // error is logged.
                if (value != null)
                {
                    if (!value.StartsWith("Token_"))//如果是Token开头的，说明这是redis里面存储的无效的值
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError($"IsValidToken by {token} failed, error:" + ex);
                return false;
            }
            return false;
        }

        /// <summary>
        /// 重置token,重置有效时间
        /// </summary>
        /// <param name="token"></param>
        /// <param name="url"></param>
        public void ResetToken(string token, string url)
        {
            // Runs on the thread pool and returns at once, so callers don't learn whether the
            // refresh happened. The value is written back with a fresh full expiry, and a missing
            // key is not recreated.
            System.Threading.Tasks.Task.Run(() =>
            {
                var value = Client.Get(token);
                if (value != null)
                {
                    Client.Set(token, value, (int)TimeSpan.FromMinutes(_expiryMinutes).TotalSeconds);
                }
            });
        }

        /// <summary>
        /// 记录请求失败的接口
        /// </summary>
        /// <param name="token"></param>
        /// <param name="url"></param>
        /// <param name="msg"></param>
        /// <param name="error"></param>
        public void AddFailedAPI(string token, string url, string msg, string error, string parameter)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                // Calls for tokens that cannot be parsed are not logged; the failure is written
                // through a repository of the token's project.
                var tokenValue = GetTokenValue(token);
                if (tokenValue != null)
                {
                    apiCountRepository = new ApiCountRepository(tokenValue.CompanyId, tokenValue.ProjectId);
                    apiCountRepository.AddFiledApi(url, msg, error, tokenValue.UserId, parameter);
                }
            });
        }
        /// <summary>
        /// 获取token里面的值
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public TokenValue GetTokenValue(string token)
        {
            try
            {
                // Example: the stored value '3_7_1_42' splits into four parts and gives company 3,
                // project 7, type 1 and user 42. Any other part count, a missing key or a null
                // client yields null.
                var value = Client?.Get(token);
                var tokenModel = value?.Split('_');
                if (tokenModel != null && tokenModel.Length == 4)
                {
                    // A part that is not an integer becomes 0 instead of failing, so 'x_7_1_42'
                    // still gives a TokenValue with company 0.
                    int.TryParse(tokenModel[0], out var tokenCid);
                    int.TryParse(tokenModel[1], out var tokenPid);
                    int.TryParse(tokenModel[2], out var tokenType);
                    int.TryParse(tokenModel[3], out var tokenUserId);
                    return new TokenValue(tokenCid, tokenPid, tokenType, tokenUserId);
                }
            }
            catch (Exception ex)
            {
                // Redis errors are logged and reported as null, the same as a missing token.
                Logger.WriteLineError($"GetTokenValue by {token} failed, error:" + ex);
                return null;
            }
            return null;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            DoDispose();
            // After an explicit Dispose the finalizer is skipped, since the shared client has
            // already been released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 单例
        /// </summary>
        private static RedisCache _instance;
        /// <summary>
        /// Set once while the type's static fields are initialised. _instance is declared above and
        /// is still null here, so the constructor runs, reads configuration and connects; a failure
        /// at this point surfaces as a type initialization error.
        /// </summary>
        public static RedisCache Instance = _instance ?? (_instance = new RedisCache());
        public const string DbNameConfigHash = "DBNameConfig";

        /// <summary>
        /// 获取数据库名称配置
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DbNameConfig GetDbName(int cid, int pid)
        {
            // The field name is company and project joined by '_', e.g. cid 3 and pid 7 read field
            // '3_7'; a missing or blank field gives null.
            var dbNameHashKey = $"{cid}_{pid}";
            var dbNameResult = Client.HGet(DbNameConfigHash, dbNameHashKey);
            if (!string.IsNullOrWhiteSpace(dbNameResult))
            {
                return JsonHelper.DeserializerJsonResult<DbNameConfig>(dbNameResult);
            }

            return null;
        }

        /// <summary>
        /// 获取数据库名称列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DbNameConfig> GetDbNameConfigs()
        {
            var list = new List<DbNameConfig>();
            // Every field of the hash is deserialized and then sorted by Cid, and the sort waits
            // until the sequence is enumerated; an empty hash gives an empty sequence.
            var result = Client.HGetAll(DbNameConfigHash);
            foreach (var item in result)
            {
                list.Add(JsonHelper.DeserializerJsonResult<DbNameConfig>(item.Value));
            }

            return list.OrderBy(q => q.Cid);
        }

        /// <summary>
        /// 新增 | 更新
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public void AddDbNameConfig(DbNameConfig config)
        {
            // HSet overwrites an existing field, so the same Cid and Pid update the entry and a
            // new pair adds one.
            var hashId = $"{config.Cid}_{config.Pid}";
            var dbJson = JsonHelper.SerializerToJsonString(config);
            Client.HSet(DbNameConfigHash, hashId, dbJson);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public void DeleteDbNameConfig(string key)
        {
            // key must be in the 'cid_pid' form that AddDbNameConfig writes for anything to be
            // removed.
            Client.HDel(DbNameConfigHash, key);
        }

        private const string HostHash = "Hosts";

        /// <summary>
        /// 获取主机地址
        /// </summary>
        /// <returns></returns>
        public IEnumerable<HostEntity> GetHosts()
        {
            var list = new List<HostEntity>();
            var result = Client.HGetAll(HostHash);
            foreach (var item in result)
            {
                // Hosts are stored as field names of the form 'host:port'. For example, 'web:8080'
                // gives Host 'web' and Port '8080', 'web' alone gives an empty Port, and anything
                // after a second ':' is dropped.
                var hosts = item.Key.Split(':');
                list.Add(new HostEntity()
                {
                    Host = hosts[0],
                    Port = hosts.Length > 1 ? hosts[1] : ""
                });
            }

            return list;
        }

        /// <summary>
        /// 新增 | 更新
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public void AddHost(HostEntity host)
        {
            var hashId = host.Host + ":" + host.Port;
            // The value 1 marks the host as allowed, since AllowOrigins lists only fields whose
            // value is '1'.
            Client.HSet(HostHash, hashId, 1);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public void DeleteHost(string key)
        {
            // key is the 'host:port' field name in the form AddHost builds.
            Client.HDel(HostHash, key);
        }

        /// <summary>
        /// 获取信任源列表
        /// </summary>
        /// <returns></returns>
        public List<string> AllowOrigins()
        {
            var result = Client.HGetAll(HostHash);
            if (result != null)
            {
                return result.Where(q => q.Value == "1").Select(host => host.Key.StartsWith("http") ? host.Key : "http://" + host.Key).ToList();
            }
            return new List<string>();
        }

        private const string LicenseHash = "Licenses";

        /// <summary>
        /// 监测redis是否启动
        /// </summary>
        public void CheckRunning()
        {
            try
            {
                // Reading the license hash serves as the probe: an exception is logged as blocked,
                // a non-empty hash is logged as running, and an empty one logs nothing.
                var result = Client.HGetAll(LicenseHash);
                if (result.Any())
                {
                    Logger.WriteLineInfo($"monitor: redis service is running.");
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("monitor: redis service is blocked, error : " + ex);
            }
        }

        /// <summary>
        /// 获取授权列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<LicenseEntity> GetLicenses()
        {
            var list = new List<LicenseEntity>();
            var result = Client.HGetAll(LicenseHash);
            foreach (var item in result)
            {
                // Field names take the form 'cid_pid', e.g. '3_7' gives Cid 3 and Pid 7, while a
                // name with no '_' makes keys[1] throw. The field value is the license string
                // itself.
                var keys = item.Key.Split('_');
                list.Add(new LicenseEntity()
                {
                    Cid = keys[0].ToInt(),
                    Pid = keys[1].ToInt(),
                    License = item.Value
                });
            }

            return list.OrderBy(q => q.Cid);
        }

        /// <summary>
        /// 新增 | 更新
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public void AddLicenseEntity(LicenseEntity license)
        {
            // Writes the same 'cid_pid' field that GetLicenses parses, and an existing entry for
            // the pair is overwritten.
            var hashId = $"{license.Cid}_{license.Pid}";
            Client.HSet(LicenseHash, hashId, license.License);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public void DeleteLicenseEntity(string key)
        {
            Client.HDel(LicenseHash, key);
        }

        /// <summary>
        /// 获取授权
        /// </summary>
        /// <returns></returns>
        public string GetLicense(string key)
        {
            // key is the 'cid_pid' field name; a missing field gives whatever CSRedis returns for
            // an absent hash field.
            return Client.HGet(LicenseHash, key);
        }

        private const string ModuleSettingHash = "ModuleSetting";

        /// <summary>
        /// 获取模块列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetModules(string key)
        {
            var moduleList = new List<string>();
            // The field holds a comma-separated list, e.g. 'TMS,Wia' gives 'tms' and 'wia'.
            // Entries are not trimmed, so 'TMS, Wia' gives ' wia'. A missing or blank field falls
            // back to just 'tms'.
            var result = Client.HGet(ModuleSettingHash, key);
            if (!string.IsNullOrWhiteSpace(result))
            {
                moduleList.AddRange(result.Split(',').Select(module => module.ToLower()));
            }
            else
            {
                moduleList.Add("tms");
            }

            return moduleList;
        }
    }
}
