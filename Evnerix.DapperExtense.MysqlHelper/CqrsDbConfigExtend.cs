/*
 * Rewrites the database name inside every write and read connection string of a CqrsDbConfig. The
 * elements are changed in place, and the same object is returned so the call can be chained. Each
 * string is rebuilt by setDataBaseName one ';'-separated segment at a time.
 */
using System;
using System.Linq;
using Evnerix.CommonArchitect.DapperExtense;

namespace Evnerix.DapperExtense.MysqlHelper
{
    /// <summary>
    /// CQRS数据配置的扩展
    /// </summary>
    public static class CqrsDbConfigExtend
    {
        /// <summary>
        /// 刷新连接字符串
        /// 例子：将"Server=localhost;Database=olddb;Uid=user"转为
        /// "Server=localhost;Database = {dataBaseName};Uid=user"
        /// </summary>
        /// <param name="config"></param>
        /// <param name="dataBaseName"></param>
        /// <returns></returns>
        public static CqrsDbConfig RefreshDataBaseName(this CqrsDbConfig config, string dataBaseName)
        {
            // A null config is rejected at once. Null or empty element lists are skipped.
            if (config == null)
            {
                throw new Exception("配置文件不为Null！");
            }
            if (config.WriteElements != null && config.WriteElements.Count > 0)
            {
                foreach (var item in config.WriteElements)
                {
                    item.DbConnnectString = setDataBaseName(item.DbConnnectString, dataBaseName);
                }
            }
            if (config.ReadElements != null && config.ReadElements.Count > 0)
            {
                foreach (var item in config.ReadElements)
                {
                    item.DbConnnectString = setDataBaseName(item.DbConnnectString, dataBaseName);
                }
            }

            // This is the instance that was passed in, not a copy.
            return config;
        }
        /// <summary>
        /// 设定数据库名
        /// </summary>
        /// <param name="connStr"></param>
        /// <param name="dataBaseName"></param>
        /// <returns></returns>
        private static string setDataBaseName(string connStr, string dataBaseName)
        {
            // The match is a case-insensitive substring test on each segment, so a "database=" key
            // is replaced too.
            var patter = "Database";
            // Because ';' is added back between segments, the segment count is kept. For example,
            // a trailing ';' gives a trailing empty segment, which comes back as a trailing ';'.
            var connStrArr = connStr.Split(';');
            var retConnStr = "";
            for (int i = 0; i < connStrArr.Length; i++)
            {
                var single = connStrArr[i];
                if (single.IndexOf(patter, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // The whole matching segment is replaced, key and value alike. For example,
                    // "Server=localhost;Database=olddb;Uid=user" with "newdb" becomes
                    // "Server=localhost;Database = newdb;Uid=user".
                    retConnStr = $"{retConnStr}{patter} = {dataBaseName}";
                }
                else
                {
                    retConnStr += single;
                }
                if (i != connStrArr.Length - 1)
                {
                    retConnStr += ";";
                }
            }
            return retConnStr;
        }
    }
}
