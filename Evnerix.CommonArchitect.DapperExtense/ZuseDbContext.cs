/*
 * Process-wide settings for the data layer, plus a helper that turns them into extra where
 * conditions. ZuseDbContext holds static flags, a SQL logging callback and three concurrent
 * registries of ICustomParam values, and it pre-seeds the where registry with status = 1.
 * SqlWhereExtend reads the where registry only when IsUseCustomWhere is on. It evaluates each
 * ICustomParam at build time and renders one "key= @key" term per entry, joined with and. Because
 * all of this is static, changes made at runtime affect every query built afterwards in the
 * process.
 */
using Evnerix.CommonArchitect.ADOProvider;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Threading.Tasks;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 命名空间级别的数据库上下文
    /// </summary>
    public static class ZuseDbContext
    {
        /// <summary>
        /// 默认情况下是查询写库
        /// getEnti默认使用写库标志
        /// </summary>
        public static bool IsDefaultUseWriteDb = true;

        /// <summary>
        /// 是否启用自定义where条件
        /// </summary>
        public static bool IsUseCustomWhere = false;

        /// <summary>
        /// 输出sql语句回调
        /// </summary>
        public static Action<string, object> OrmStrOutSqlAndParamCallback;

        /// <summary>
        /// 配置要追加的参数
        /// </summary>
        internal static ConcurrentDictionary<string, ICustomParam> DictWhereParam;

        /// <summary>
        /// 配置要追加的逻辑参数
        /// </summary>
        internal static ConcurrentDictionary<string, ICustomParam> DictLogicalDelParam;

        internal static ConcurrentDictionary<string, ICustomParam> DictLogicalCustomDelParam;


        /// <summary>
        /// The registries are created before any Add or Remove call can reach them; with status=1
        /// preset, enabling IsUseCustomWhere filters on status unless that key is removed.
        /// </summary>
        static ZuseDbContext()
        {
            DictWhereParam = new ConcurrentDictionary<string, ICustomParam>();
            DictLogicalDelParam = new ConcurrentDictionary<string, ICustomParam>();
            DictLogicalCustomDelParam = new ConcurrentDictionary<string, ICustomParam>();
            DictWhereParam.TryAdd("status", new DefaultValueParam(1));
        }
        /// <summary>
        /// orm 数据库操作创建
        /// </summary>
        /// <param name="func"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public static IOrmOperate CreateDbOperateInstance(Func<string, IDbConnection> func, CqrsDbConfig config)
        {
            var opIns = new OrmOperateInstance();
            // Each call hands the connection factory and configuration to
            // CreateSqlConnect.Instance and attaches the result to a new OrmOperateInstance.
            var creIns = CreateSqlConnect.Instance(func, config);

            opIns.CreateInstance = creIns;
            return opIns;
        }

        /// <summary>
        /// 运行
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="objParam"></param>
        /// <param name="isRunAsync"></param>
        public static void RunStrOutSqlInfo(string sql, object objParam, bool isRunAsync = true)
        {
            Action action;
            // The callback is checked when the log call is made; without one, the SQL and the
            // parameter text go to the console, separated by ||.
            if (OrmStrOutSqlAndParamCallback != null)
            {
                action = () =>
                {
                    OrmStrOutSqlAndParamCallback(sql, objParam);
                };
            }
            else
            {
                action = () =>
                {
                    Console.WriteLine(sql + "||" + objParam?.ToString());
                };
            }

            if (isRunAsync)
            {
                // Fire-and-forget: the caller neither waits for the logging to finish nor sees its
                // exceptions.
                Task.Run(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// 添加自定义的sqlwhere参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool AddCustomWhereParam(string key, ICustomParam value)
        {
            // TryAdd returns false and leaves the existing entry untouched when the key is already
            // registered, so replacing a value needs a remove first.
            return DictWhereParam.TryAdd(key, value);
        }
        /// <summary>
        /// 移除自定义的sqlwhere参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool RemoveCustomWhereParam(string key)
        {
            // Returns false when the key is absent.
            return DictWhereParam.TryRemove(key, out var value);
        }
        /// <summary>
        /// 添加自定义的逻辑where参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool AddLogicalDelParam(string key, ICustomParam value)
        {
            // Same add-only rule as AddCustomWhereParam: an existing key is not overwritten.
            return DictLogicalDelParam.TryAdd(key, value);
        }

        /// <summary>
        /// 添加自定义的逻辑删除参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool AddLogicalCustomDelParam(string key, ICustomParam value)
        {
            return DictLogicalCustomDelParam.TryAdd(key, value);
        }

        /// <summary>
        /// 移除自定义的逻辑删除参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool RemoveLogicalCustomDelParam(string key)
        {
            return DictLogicalCustomDelParam.TryRemove(key, out var value);
        }
    }

    public class SqlWhereExtend
    {
        public string WhereSql { get; set; }
        public IDictionary<string, object> DictParams { get; set; }

        /// <summary>
        /// Snapshots the registry by calling GetValue on each entry now, so a DynamicValueParam is
        /// evaluated once per built clause.
        /// </summary>
        private IDictionary<string, object> GetDictValue(ConcurrentDictionary<string, ICustomParam> conDict)
        {
            Dictionary<string, object> dictNew = new Dictionary<string, object>();
            if (conDict != null && conDict.Count > 0)
            {
                foreach (var item in conDict)
                {
                    dictNew.Add(item.Key, item.Value.GetValue());
                }
            }

            return dictNew;
        }

        /// <summary>
        /// 命名空间级别
        /// </summary>
        /// <returns></returns>
        public static SqlWhereExtend CreateSqlWhereExtend()
        {
            SqlWhereExtend sqlWhere = new SqlWhereExtend();

            // With the switch off or an empty registry, the clause falls back to the always-true "
            // 1=1 " and DictParams stays null.
            if (ZuseDbContext.IsUseCustomWhere)
            {
                IDictionary<string, object> dictList = sqlWhere.GetDictValue(ZuseDbContext.DictWhereParam);
                sqlWhere.WhereSql = dictList.Count > 0 ? GetWhereSql(dictList) : " 1=1 ";
                sqlWhere.DictParams = dictList.Count > 0 ? dictList : null;
            }
            else
            {
                sqlWhere.WhereSql = " 1=1 ";
            }

            return sqlWhere;
        }

        public static SqlWhereExtend CreateSqlWhereExtend(IDictionary<string, object> dict)
        {
            SqlWhereExtend sqlWhere = new SqlWhereExtend();

            if (dict != null && dict.Count > 0)
            {
                sqlWhere.WhereSql = GetWhereSql(dict);
                // The caller's dictionary is kept by reference as the parameter set, not copied.
                sqlWhere.DictParams = dict;
            }
            else
            {
                sqlWhere.WhereSql = " 1=1 ";
            }
            return sqlWhere;
        }

        private static string GetWhereSql(IDictionary<string, object> dictConditon)
        {
            string wherestr = "";
            bool isFirst = true;
            // Each key is written into the SQL as both the column name and the parameter name.
            // Example: {status:1, tenant:5} gives " status= @status  and tenant= @tenant ", with
            // terms in the dictionary's enumeration order.
            foreach (var item in dictConditon)
            {
                if (isFirst)
                {
                    wherestr = wherestr + $" {item.Key}= @{item.Key} ";
                    isFirst = false;
                }
                else
                {
                    wherestr = wherestr + $" and {item.Key}= @{item.Key} ";
                }
            }

            return wherestr;
        }
    }
}
