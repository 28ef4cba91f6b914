/*
 * Keeps one SqlDataEnti per model type T in a process-wide dictionary keyed by T's runtime type
 * handle, so the reflection and SQL building in its constructor run once per type. The config and
 * connection factory given with the first request for a type are the ones kept, and later calls
 * for that type get the cached instance whatever they pass.
 */
using System;

using System.Collections.Concurrent;

using System.Data;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class SqlDataContext 
    {
        public static ConcurrentDictionary<RuntimeTypeHandle,SqlDataEnti> dbSqlDataInfos = new ConcurrentDictionary<RuntimeTypeHandle, SqlDataEnti>();
        /// <summary>
        /// 需要对model映射一些缓存数据不惜要相关连接
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="config"></param>
        /// <param name="connFunc"></param>
        /// <returns></returns>
        static object objlock = new object();

        public static SqlDataEnti GetSqlDataEnti<T>(CqrsDbConfig config,Func<string,IDbConnection> connFunc)
        {
            
            
            RuntimeTypeHandle runtimeTypeHandle = typeof(T).TypeHandle;
            SqlDataEnti sqlDataEnti;
            if (!dbSqlDataInfos.TryGetValue(runtimeTypeHandle, out sqlDataEnti))
            {
                lock (objlock)
                {
                    // Checked again under the lock, so two threads that both miss the first lookup
                    // still build only one instance.
                    if (!dbSqlDataInfos.TryGetValue(runtimeTypeHandle, out sqlDataEnti))
                    {
                        sqlDataEnti = new SqlDataEnti<T>(config, connFunc);
                        dbSqlDataInfos.TryAdd(runtimeTypeHandle, sqlDataEnti);
                    }
                }
            }
            return sqlDataEnti;
        }
    }
}
