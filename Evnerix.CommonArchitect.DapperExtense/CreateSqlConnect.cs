/*
 * Wraps a caller-supplied connection factory and a CQRS database config, and opens a new
 * IDbConnection either from an explicit connection string or from the first element of the
 * config's read or write list. Dispose only clears the factory delegate, so any GetConnect call
 * after Dispose has no factory to invoke.
 */
using System;
using System.Linq;
using System.Data;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 创建数据库链接
    /// </summary>
    public class CreateSqlConnect : IDisposable
    {
        public Func<string, IDbConnection> connFunc;
        public CqrsDbConfig cqrsConfig;

        /// <summary>
        /// 创建实例
        /// </summary>
        public static CreateSqlConnect Instance(Func<string, IDbConnection> func, CqrsDbConfig config)
        {
            return new CreateSqlConnect(func, config);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CreateSqlConnect(Func<string, IDbConnection> func, CqrsDbConfig config)
        {
            connFunc = func;
            cqrsConfig = config;
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~CreateSqlConnect()
        {
            Dispose();
        }

        /// <summary>
        /// 获取链接
        /// </summary>
        /// <param name="strConn">链接字符串</param>
        /// <returns></returns>
        public IDbConnection GetConnect(string strConn)
        {
            return this.connFunc.Invoke(strConn);
        }

        public IDbConnection GetConnect(bool? isMaster)
        {
            // A null flag defers to the process-wide ZuseDbContext.IsDefaultUseWriteDb setting.
            if (!isMaster.HasValue)
            {
                isMaster = ZuseDbContext.IsDefaultUseWriteDb;
            }

            // Only an explicit false chooses the read list, and only when ReadElements is non-null
            // and non-empty; for example isMaster false with an empty ReadElements falls back to
            // WriteElements, and true always uses WriteElements.
            var deElements = isMaster == false ?
                cqrsConfig.ReadElements == null || cqrsConfig.ReadElements.Count == 0 ?
                cqrsConfig.WriteElements : cqrsConfig.ReadElements : cqrsConfig.WriteElements;

            // Only the first element of the chosen list is used; First throws if that list is
            // empty.
            var connectString = deElements.First().DbConnnectString;

            // Each call gets its own connection; the caller disposes it.
            return this.connFunc.Invoke(connectString);
        }

        /// <summary>
        /// 关闭链接
        /// </summary>
        public void Dispose()
        {
            this.connFunc = null;
        }
    }
}
