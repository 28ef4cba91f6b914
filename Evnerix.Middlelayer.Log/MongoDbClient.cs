/*
 * Reads and queries log documents stored in MongoDB. A single shared instance, created when the
 * type is first used, connects with host, port, database and pool size from configuration and
 * binds four collections, one per log source. GetLogs picks a collection by LogModule and filters
 * by time, module and level on the server. It then filters by text, counts and pages in memory
 * before mapping rows to display records. GetBigDataLatestLogs returns the recent entries of the
 * big-data collection in time order.
 */
using MongoDB.Driver;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Configuration;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Share.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Log
{
    public class MongoDbClient
    {
        private readonly IMongoDatabase _database;
        private readonly MongoClient _dbClient;
        /// <summary>
        /// Initialized with the type, so the getter's null branch is normally not taken.
        /// </summary>
        private static MongoDbClient _client = new MongoDbClient();

        private readonly string _dbName;
        private readonly string _dbHost;
        private readonly int _dbPort;
        private readonly TimeSpan _timeout = TimeSpan.FromSeconds(5);

        public MongoDbClient()
        {
            _dbHost = ConfigManager.GetValue<string>("MongoDbSetting", "Host", "127.0.0.1");
            _dbPort = ConfigManager.GetValue<int>("MongoDbSetting", "Port", 27017);

            _dbName = ConfigManager.GetValue<string>("MongoDbSetting", "DbName", "evnerix");

            // One value sizes both the connection pool and the wait queue. With the default 200,
            // up to 200 callers can wait for a free connection, each for at most the 5 second
            // timeout.
            var max = ConfigManager.GetValue<int>("MongoDbSetting", "MaxConns", 200);

            var settings = new MongoClientSettings
            {
                ConnectTimeout = _timeout,
                Server = new MongoServerAddress(_dbHost, _dbPort),
                MaxConnectionPoolSize = max,
                WaitQueueSize = max,
                WaitQueueTimeout = _timeout
            };
            _dbClient = new MongoClient(settings);
            _database = _dbClient.GetDatabase(_dbName);

            // Must run after _database is set, since it fetches the collections from it.
            RegisterEntities();
        }

        public static MongoDbClient Instance
        {
            get
            {
                return _client ?? (_client = new MongoDbClient());
            }
        }

        public IEnumerable<ResponseLog> GetLogs(LogModule module, string childmodule, string level, string content, DateTime start, DateTime end, out int totalCount, int page = 1, int pagesize = 10, int toexcel = 0)
        {
            // Both bounds are inclusive, so entries stamped exactly at start or end match.
            var builder = Builders<LogMessage>.Filter.And(
                Builders<LogMessage>.Filter.Gte("Time", start),
                Builders<LogMessage>.Filter.Lte("Time", end));

            var modulefilter = Builders<LogMessage>.Filter.Eq("Module", childmodule.ToInt());
            var levelfilter = Builders<LogMessage>.Filter.Eq("Level", level.ToInt());
            // The module and level filters are built up front but only added when their strings
            // are non-blank, so an empty value means no restriction.
            if (!string.IsNullOrWhiteSpace(childmodule))
            {
                builder = Builders<LogMessage>.Filter.And(builder, modulefilter);
            }
            if (!string.IsNullOrWhiteSpace(level))
            {
                builder = Builders<LogMessage>.Filter.And(builder, levelfilter);
            }

            IQueryable<LogMessage> datalogs = null;
            switch (module)
            {
                case LogModule.BigData:
                    // Every document in the time window is loaded into memory here; the content
                    // search, count and paging below run over that list, not in the database.
                    datalogs = BigDataLogs.Find(builder).ToList().AsQueryable();
                    break;
                case LogModule.MiddleLayer:
                    datalogs = MiddleLayerLogs.Find(builder).ToList().AsQueryable();
                    break;
                case LogModule.DataAnalysis:
                    datalogs = DataAnalysisLogs.Find(builder).ToList().AsQueryable();
                    break;
                case LogModule.Iot:
                    datalogs = IoTLogs.Find(builder).ToList().AsQueryable();
                    break;
            }

            // A LogModule value without a case leaves datalogs null, which yields an empty result
            // and a total of zero.
            if (datalogs == null)
            {
                totalCount = 0;
                return new List<ResponseLog>();
            }

            var list = QueryList(datalogs, content, toexcel, page, pagesize,out totalCount);
            var messages = new List<ResponseLog>();
            foreach (var item in list)
            {
                // Time is converted to local time and formatted as text, and the numeric module
                // value is turned into a name through ConvertModule according to the source.
                messages.Add(
                    new ResponseLog
                    {
                        Id = item.Id,
                        LevelName = item.Level.ToString(),
                        Level = (int)item.Level,
                        Time = item.Time.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                        Message = item.Message,
                        Module = ConvertModule(module, item.Module)
                    });
            }
            return messages;
        }

        

        /// <summary>
        /// Turns the stored module number into a name from the enum that matches the source;
        /// DataAnalysis reuses the BigDataModule names. Enum.GetName gives null when the number has
        /// no name, and any exception or unlisted source yields an empty string.
        /// </summary>
        private static string ConvertModule(LogModule module, Evnerix.Middlelayer.Common.Module category)
        {
            try
            {
                switch (module)
                {
                    case LogModule.BigData:
                        return Enum.GetName(typeof(BigDataModule), (int)category);
                    case LogModule.MiddleLayer:
                        return category.ToString();
                    case LogModule.DataAnalysis:
                        return Enum.GetName(typeof(BigDataModule), (int)category);
                    case LogModule.Iot:
                        return Enum.GetName(typeof(IoTModule), (int)category);
                }

            }
            catch
            {
                return string.Empty;
            }

            return string.Empty;
        }

        private static IEnumerable<LogMessage> QueryList(IQueryable<LogMessage> query, string content, int toexcel, int page, int pagesize, out int totalCount)
        {
            if (!string.IsNullOrWhiteSpace(content))
            {
                query = query.Where(q => q.Message.Contains(content));
            }

            List<LogMessage> messages;
            // A toexcel value of 0 means a paged view: the total is counted before paging, and
            // with page 3 and pagesize 10 the query skips 20 rows and takes 10, newest first. Any
            // other value returns every match with totalCount left at 0.
            if (toexcel == 0)
            {
                totalCount = query.Count();
                messages = query.OrderByDescending(s => s.Time).Skip((page - 1) * pagesize).Take(pagesize).ToList();
            }
            else
            {
                totalCount = 0;
                messages = query.OrderByDescending(s => s.Time).ToList();
            }
            return messages;
        }

        public IEnumerable<LogMessage> GetBigDataLatestLogs(int interval, string level, string module, string content)
        {
            // interval is in minutes, measured back from the current local time; with 15 the
            // window covers the last quarter hour up to now.
            var lowerTime = DateTime.Now.AddMinutes(-interval);

            var builder = Builders<LogMessage>.Filter.And(
                Builders<LogMessage>.Filter.Gte("Time", lowerTime),
                Builders<LogMessage>.Filter.Lte("Time", DateTime.Now));

            // Unlike GetLogs, this method compares module and level as strings and does not
            // convert them to numbers first.
            var modulefilter = Builders<LogMessage>.Filter.Eq("Module", module);
            var levelfilter = Builders<LogMessage>.Filter.Eq("Level", level);
            if (!string.IsNullOrWhiteSpace(module))
            {
                builder = Builders<LogMessage>.Filter.And(builder, modulefilter);
            }
            if (!string.IsNullOrWhiteSpace(level))
            {
                builder = Builders<LogMessage>.Filter.And(builder, levelfilter);
            }

            var datalogs = BigDataLogs.Find(builder).ToList().AsQueryable();
            if (!string.IsNullOrWhiteSpace(content))
            {
                datalogs = datalogs.Where(q => q.Message.Contains(content));
            }
            // Results are oldest first, the reverse of GetLogs.
            return datalogs.OrderBy(s => s.Time).ToList();
        }

        private IMongoCollection<T> GetCollection<T>(string collectionName)
        {
            return _database.GetCollection<T>(collectionName);
        }

        /// <summary>
        /// Sets the four collection properties once; their setters are private, so these bindings
        /// do not change after construction.
        /// </summary>
        private void RegisterEntities()
        {
            MiddleLayerLogs = GetCollection<LogMessage>("MiddleLayerLogs");
            BigDataLogs = GetCollection<LogMessage>("BigDataLogs");
            DataAnalysisLogs = GetCollection<LogMessage>("DataAnalysisLogs");
            IoTLogs = GetCollection<LogMessage>("IoTLogs");
        }

        public IMongoCollection<LogMessage> MiddleLayerLogs { get; private set; }
        public IMongoCollection<LogMessage> BigDataLogs { get; private set; }
        public IMongoCollection<LogMessage> DataAnalysisLogs { get; private set; }

        public IMongoCollection<LogMessage> IoTLogs { get; private set; }
    }
}
