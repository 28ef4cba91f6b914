/*
 * Holds one SearchItemContent<T> per entity type in a static dictionary keyed by type handle, so
 * the lists built lazily inside it are reused across calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 解析搜索选项在各个类型间的映射
    /// </summary>
    public class ResolveSearchItems
    {
        private static ConcurrentDictionary<RuntimeTypeHandle, SearchItemContentBase> dictResolveSearchItems
                = new ConcurrentDictionary<RuntimeTypeHandle, SearchItemContentBase>();

        public static SearchItemContent<T> GetEntiItem<T>() where T : class
        {
            Type type = typeof(T);
            SearchItemContent<T> entiInfo;
            if (dictResolveSearchItems.TryGetValue(type.TypeHandle, out var orignItemBase))
            {
                entiInfo = orignItemBase as SearchItemContent<T>;
            }
            else
            {
                entiInfo = new SearchItemContent<T>();
                // If another thread stored first, TryAdd keeps that instance, yet this call
                // returns its own new one, which builds its lists separately.
                dictResolveSearchItems.TryAdd(type.TypeHandle, entiInfo);
            }
            return entiInfo;
        }
    }
}
