/*
 * Manages date-partitioned copies of one logical table. It derives a period-suffixed table name
 * from today's date and the sharding frequency, checks information_schema for it, and creates it
 * from a CreateSql script when it is absent. Assigning DataBaseInfo runs Init, which builds the
 * database operator and the two SQL delegates, ensures the current period's table and starts a
 * background thread for the next period's table. Names already confirmed are kept in the static
 * DbMemoryCache, so repeated checks skip the database. GetOperateTableName reuses the current name
 * until its end time passes, and GetSelectTableNames lists every matching period table.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Evnerix.DataProcess.Infrastructure.Util;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class DateShardingOperate : IDataShardingOperate, IDisposable
    {
        /// <summary>
        /// Matches a trailing two-digit, underscore, two-digit, underscore, two-digit suffix, the
        /// shape produced by the yy_MM_dd format; for example t_12_34_56 matches.
        /// </summary>
        string datePattern = @"\d{2}_\d{2}_\d{2}$";

        /// <summary>
        /// Used only to derive the delay in InitNextTable: 30 / 2 + 2 = 17 seconds.
        /// </summary>
        readonly int CacheTime;

        DatabaseShardingFrequency _shardingFrequency;
        private TableInfo _tableInfo;

        private IOrmOperate dbInstance;

        private bool IsRegularTableName(string tabName)
        {
            if (Regex.IsMatch(tabName, datePattern)) return true;
            else return false;
        }

        public DateShardingOperate(TableInfo tableInfo):this(tableInfo, DatabaseShardingFrequency.Week)
        {
        }


        public DateShardingOperate(TableInfo tableInfo, DatabaseShardingFrequency freq = DatabaseShardingFrequency.Week)
        {
            CacheTime = 30;
            _shardingFrequency = freq;
            _tableInfo = tableInfo;
        }

        public DateShardingOperate(System.Collections.Generic.Dictionary<string, object> config)
        {

        }

        public void Init()
        {
            // ConnectFunc is read at this moment, so assigning ConnectFunc after DataBaseInfo does
            // not reach the operator built here.
            dbInstance = ZuseDbContext.CreateDbOperateInstance(ConnectFunc, DataBaseInfo);

            // Returns true when the scalar int read from the write database is positive, which is
            // how the COUNT(1) existence query becomes a boolean.
            SqlExce = (sql) =>
      {
          return (dbInstance.SqlCommand<int>(sql, isWriteDb: true) > 0);
      };

            // Runs DDL on the write database and discards any result; CreateTable uses it for the
            // script contents.
            SqlExceCmd = (sql) =>
            {
                dbInstance.SqlCommand(sql, isWriteDb: true);
            };

            LoadTable();
        }

        private void LoadTable()
        {
            InitCurTable();

            InitNextTable();
        }

        private void InitCurTable()
        {
            // 加载当前时间间隔的数据库
            var (tname, beginTime, endTime) = GetTableDateInfo();

            // Strips the nine-character _yy_MM_dd suffix to get the base name; for example
            // OriginalTableName orders yields tname orders_ plus eight date characters, so the
            // base is orders. This base names the CreateSql file and anchors the regex in
            // GetSelectTableNames.
            defaultTableName = tname.Substring(0, tname.Length - 9);
            CurTableName = tname;
            CurrentTableDate = beginTime;
            // endTime is the last second of the period's start unit (day, month or year), so
            // GetOperateTableName recomputes once that moment passes.
            LastTableChangeDate = endTime;

            InitTable(tname);
        }

        private void InitNextTable()
        {
            // 30 / 2 + 2 = 17 seconds; the sleep sits in finally, so it only delays the thread's
            // exit and never repeats the work.
            var sleepTime = CacheTime / 2 + 2;

            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    // 创建 + 1 下一批次表
                    var (tname, beginTime, endTime) = GetTableDateInfo(1);
                    // stepFreq 1 shifts day-based frequencies one whole period ahead; month-based
                    // and yearly frequencies ignore stepFreq and produce the current period's
                    // name.
                    InitTable(tname);
                }
                catch (Exception ex)
                {
                    // Failures here are only written to the console, so Init still returns
                    // normally.
                    Console.WriteLine(ex.Message + "|" + ex.StackTrace);
                }
                finally
                {
                    System.Threading.Thread.Sleep(sleepTime * 1000);
                }
            });
            // Started without joining, so Init returns before the next period's table is
            // guaranteed to exist.
            thread.Start();
        }

        public Func<string, System.Data.IDbConnection> ConnectFunc { get; set; }

        private CqrsDbConfig _cqrsDbConfg;
        public CqrsDbConfig DataBaseInfo
        {
            get
            {
                return _cqrsDbConfg;
            }
            set
            {
                _cqrsDbConfg = value;
                // Every assignment reruns Init, rebuilding the operator and delegates and checking
                // the tables again.
                Init();
            }
        }

        public Func<string, bool> SqlExce { get; set; } = null;

        public Action<string> SqlExceCmd { get; set; } = null;

        public string GetSqlConn()
        {
            return "";
        }

        private (string tname, DateTime beginTime, DateTime endTime) GetTableDateInfo(int stepFreq = 0)
        {
            DateTime _curTime = DateTime.Now.Date;
            DateTime beginTime = _curTime;
            DateTime endTime = _curTime;

            switch (_shardingFrequency)
            {
                case DatabaseShardingFrequency.Day:
                case DatabaseShardingFrequency.TwoDay:
                case DatabaseShardingFrequency.ThreeDay:
                case DatabaseShardingFrequency.Week:

                    var _freq = (int)_shardingFrequency;
                    // Day always gives remainder 0; otherwise the remainder is the day of year
                    // modulo the frequency. For Week with DayOfYear 10, remainder 3 and begin is
                    // today + 4 days (day 14); with DayOfYear 14, remainder 0 and begin is today.
                    var remainder = _freq == 1 ? 0 : _curTime.DayOfYear % _freq;

                    //每个时间段的边界（周 每周、两天...） 不同的话重新分表
                    if (remainder == 0)
                    {
                        beginTime = _curTime.AddDays(stepFreq * _freq);
                        endTime = beginTime.AddDays(1).AddSeconds(-1);
                    }
                    else
                    {
                        // Moves forward to the next day-of-year multiple of the frequency, so the
                        // table date can lie after today.
                        beginTime = _curTime.AddDays(_freq - remainder + stepFreq * _freq);
                        endTime = beginTime.AddDays(1).AddSeconds(-1);
                    }
                    break;
                case DatabaseShardingFrequency.Month:
                case DatabaseShardingFrequency.TwoMonth:
                case DatabaseShardingFrequency.ThreeMonth:
                case DatabaseShardingFrequency.HalfYear:

                    var _freq_month = (int)_shardingFrequency / 30;
                    // The month count is the enum value divided by 30 (1, 2, 3 or 6). Month forces
                    // remainder 1, so begin is the first of the current month; ThreeMonth in month
                    // 5 gives 5 % 3 = 2 and adds 1 month, while month 6 gives 0 and adds 3.
                    var remainder_month = _freq_month == 1 ? 1 : _curTime.Month % _freq_month;
                    beginTime = new DateTime(_curTime.Year, _curTime.Month, 1).AddMonths(_freq_month - remainder_month);
                    endTime = beginTime.AddMonths(1).AddSeconds(-1);
                    break;
                case DatabaseShardingFrequency.Year:
                    beginTime = new DateTime(_curTime.Year, 1, 1);
                    endTime = beginTime.AddYears(1).AddSeconds(-1);
                    // Accident and any other value leave begin and end at today's midnight.
                    break;
            }

            string tName = "";
            if (IsRegularTableName(_tableInfo.OriginalTableName))
            {
                // A name that already carries a date suffix drops its last eight characters and
                // keeps the underscore before them.
                tName = _tableInfo.OriginalTableName.Substring(0, _tableInfo.OriginalTableName.Length - 8);
            }
            else
            {
                tName = _tableInfo.OriginalTableName;
            }
            if (!tName.EndsWith("_")) tName += "_";

            // For example base orders with beginTime in the formatted form 12_34_56 gives
            // orders_12_34_56.
            return (tName + beginTime.ToString("yy_MM_dd"), beginTime, endTime);
        }

        private string defaultTableName { get; set; }

        private string CurTableName { get; set; }

        /// <summary>
        /// Stays null until InitCurTable runs, which forces the first GetOperateTableName call to
        /// initialize.
        /// </summary>
        private DateTime? LastTableChangeDate { get; set; } = null;

        private DateTime CurrentTableDate { get; set; }


        private bool CreateTable(string defaultTableName, string actTableName)
        {
            // 使用建表文件中的创建语句
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CreateSql", defaultTableName + ".sql");
            // The script must be at CreateSql/<base>.sql under the application base directory; if
            // it is missing, this throws instead of returning false.
            if (File.Exists(path))
            {
                string content = File.ReadAllText(path);
                // Every occurrence of the base name in the script is replaced, including
                // occurrences inside longer identifiers.
                string csql = content.Replace(defaultTableName, actTableName);
                SqlExceCmd.Invoke(csql);

                // Reports whether the table is visible after running the script.
                return IsExistTable(actTableName);
            }
            else
            {
                throw new Exception("建表文件不存在!");
            }
        }

        private bool IsExistTable(string tableName)
        {
            // Quotes are doubled before interpolation; the schema is the Database value from the
            // first write connection string.
            string sql = $"SELECT COUNT(1) FROM information_schema.TABLES WHERE table_name ='{tableName.Replace("'", "''")}' and TABLE_SCHEMA = '{DataBaseInfo.GetDbName()?.Replace("'", "''")}'";
            return SqlExce.Invoke(sql);
        }

        /// <summary>
        /// 初始化数据表 如果不存在就创建
        /// </summary>
        private void InitTable(string tableName)
        {
            // The cache is static and keyed only by table name, so every instance in the process
            // shares the entries.
            if (!DbMemoryCache.IsContains(tableName))
            {
                if (IsExistTable(tableName))
                {
                    // The lifetime in minutes is the frequency value times 30; for example Week
                    // gives 210 and Day gives 30.
                    DbMemoryCache.AddOrUpdateCache(tableName, tableName, (int)_shardingFrequency * 30);
                }
                else
                {
                    CreateTable(defaultTableName, tableName);
                    DbMemoryCache.AddOrUpdateCache(tableName, tableName, (int)_shardingFrequency * 30);
                }
            }
        }

        public string GetOperateTableName()
        {
            // Reuses the cached name while the current time is before LastTableChangeDate;
            // otherwise recomputes it, and InitTable checks the table again.
            if (LastTableChangeDate.HasValue &&
                System.DateTime.Now < LastTableChangeDate.Value &&
                !string.IsNullOrEmpty(CurTableName))
            {
                return CurTableName;
            }
            else
            {
                InitCurTable();
                return CurTableName;
            }
        }

        public string[] GetSelectTableNames()
        {
            // Every existing period table of this base name, oldest first; the current one is
            // ensured first.
            GetOperateTableName();
            // Anchored on the base name, so a name such as orders2_12_34_56 does not match base
            // orders.
            Regex periodTable = new Regex("^" + Regex.Escape(defaultTableName) + "_" + datePattern);
            // Sorting the yy_MM_dd suffixes as strings puts them in chronological order within one
            // century.
            return dbInstance.GetEntities<string>("SHOW TABLES", true).Where(t => periodTable.IsMatch(t)).OrderBy(t => t).ToArray();
        }

        public void Dispose()
        {
        }
    }
}
