/*
 * Provides a static key/value cache with a per-entry expiry in minutes, backed by a
 * ConcurrentDictionary of CacheObj entries. Expiry is checked lazily, only when an entry is read
 * through GetValue or IsContains, and an expired entry found that way is removed on a background
 * task. AddCache refuses existing keys, UpdateCache changes an existing entry in place, and
 * AddOrUpdateCache chooses between them. DateShardingOperate uses it to remember table names
 * already confirmed to exist.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

/// <summary>
/// One cache entry; ExpireTime starts as CreateTime plus the requested minutes and moves forward on
/// each update.
/// </summary>
public class CacheObj
{
    public Object Val { get; set; }

    public String Key { get; set; }

    public DateTime CreateTime { get; set; }

    public DateTime ExpireTime { get; set; }
}

namespace Evnerix.DataProcess.Infrastructure.Util
{
    public class DbMemoryCache
    {
        #region 属性/字段

        /// <summary>
        /// 缓存对象
        /// </summary>
        static ConcurrentDictionary<string, CacheObj> dictCache = new ConcurrentDictionary<string, CacheObj>();

        #endregion 属性/字段


        #region 添加缓存方法

        /// <summary>
        /// 添加缓存
        /// </summary>
        /// <param name="key">缓存key名称</param>
        /// <param name="val">缓存对象</param>
        /// <param name="expire">过期分钟数</param>
        public static bool AddCache(string key, Object val, int expire = 20)
        {
            // An expired entry that has not been removed yet still counts as present, so the add
            // returns false.
            if (dictCache.ContainsKey(key))
                return false;

            DateTime time = DateTime.Now;
            CacheObj obj = new CacheObj
            {
                Key = key,
                Val = val,
                CreateTime = time,
                ExpireTime = time.AddMinutes(expire),
            };

            // TryAdd can also return false when another thread adds the same key between the check
            // and this call.
            return dictCache.TryAdd(key, obj);
        }

        #endregion 添加缓存方法

        #region 更新缓存方法

        /// <summary>
        /// 更新缓存
        /// </summary>
        /// <param name="key">缓存key名称</param>
        /// <param name="val">缓存对象</param>
        /// <param name="expire">过期分钟数</param>
        public static bool UpdateCache(string key, Object val, int expire = 20)
        {
            if (dictCache.ContainsKey(key))
            {
                // 检查
                if (dictCache.TryGetValue(key, out CacheObj cobj))
                {
                    cobj.Val = val;
                    // The expiry restarts from now rather than from CreateTime, and CreateTime
                    // keeps its original value.
                    cobj.ExpireTime = DateTime.Now.AddMinutes(expire);
                    return true;
                }
            }
            return false;
        }


        public static bool AddOrUpdateCache(string key, Object val, int expire = 20)
        {
            if (dictCache.ContainsKey(key))
            {
                // An existing but expired key also comes here, which revives it with a fresh
                // expiry.
                return UpdateCache(key, val, expire);
            }
            else
            {
                return AddCache(key, val, expire);
            }
        }
        #endregion 更新缓存方法

        #region 获取缓存方法

        /// <summary>
        /// 删除缓存项目
        /// </summary>
        /// <param name="key"></param>
        public static bool DelCache(string key)
        {
            if (dictCache.ContainsKey(key))
            {
                if (dictCache.TryRemove(key, out CacheObj cobj))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="key">名称</param>
        /// <returns></returns>
        public static (bool b, T) GetValue<T>(string key) where T : class
        {
            if (dictCache.ContainsKey(key))
            {
                if (dictCache.TryGetValue(key, out CacheObj cobj))
                {
                    // 检查 判断是否到期
                    if (cobj.ExpireTime > DateTime.Now)
                    {
                        // The cast uses as, so a stored value that is not a T comes back as null
                        // while the flag is still true.
                        return (true, (cobj.Val as T));
                    }
                    else
                    {
                        // 移除对象
                        Task.Run(() => { DelCache(key); });
                    }
                }
            }
            return (false, default);
        }


        public static Boolean IsContains(string key)
        {
            if (dictCache.ContainsKey(key))
            {
                if (dictCache.TryGetValue(key, out CacheObj cobj))
                {
                    // 检查 判断是否到期
                    if (cobj.ExpireTime > DateTime.Now)
                    {
                        return true;
                    }
                    else
                    {
                        // 移除对象
                        Task.Run(() => { DelCache(key); });
                    }
                }
            }
            return false;
        }


        #endregion 获取缓存方法
    }
}
