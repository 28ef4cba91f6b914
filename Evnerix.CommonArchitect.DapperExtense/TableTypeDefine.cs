/*
 * Caches reflection metadata per entity type. This covers table settings read from TableAttribute
 * and several filtered property lists. Each cache is a static ConcurrentDictionary keyed by type
 * handle: the first call computes and stores the entry, and later calls read it. Every property
 * subset is filtered from GetCacheAllPropertyInfos, so that method's readable, writable and
 * non-IgnoreAttribute rule applies to all of them. On a cache hit the list methods return a fresh
 * List copy, but on the first call they return the very list they stored.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class TableTypeDefine
    {
        static ConcurrentDictionary<RuntimeTypeHandle, TableInfo> storeTableInfo = new ConcurrentDictionary<RuntimeTypeHandle, TableInfo>();

        public static TableInfo GetCacheTableInfo(Type typeEnti)
        {
            if (storeTableInfo.TryGetValue(typeEnti.TypeHandle, out var info))
            {
                return info;
            }
            else
            {
                TableAttribute attr = typeEnti.GetCustomAttribute<TableAttribute>();
                TableInfo tabInfo = new TableInfo();

                if (attr != null)
                {
                    // A blank TableName falls back to the class name.
                    tabInfo.TableName = string.IsNullOrEmpty(attr.TableName) ? typeEnti.Name : attr.TableName;
                    tabInfo.ShardingType = attr.ShardingType;
                    tabInfo.IsTableSharding = attr.IsTableSharding;
                    tabInfo.LogicalDelColumn = attr.LogicalDelColumn;
                    tabInfo.LogicalDelValue = attr.LogicalDelValue;
                    if (tabInfo.IsTableSharding)
                    {
                        // The sharding operation is created only for sharded tables. It receives
                        // this TableInfo after its name, sharding type and logical-delete settings
                        // are already filled.
                        tabInfo.ShadingOperate = DataShardingOperateFactory.CreateInstance(attr.ShardingType, tabInfo, attr.ShardingFrequency);
                    }
                }
                else
                {
                    // Without TableAttribute only the name is set, and every other setting keeps
                    // its default.
                    tabInfo.TableName = typeEnti.Name;
                }

                // If another thread stored first, TryAdd does nothing and this call returns its
                // own equal TableInfo.
                storeTableInfo.TryAdd(typeEnti.TypeHandle, tabInfo);
                return tabInfo;
            }
        }


        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeAllPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        public static List<PropertyInfo> GetCacheAllPropertyInfos(Type typeEnti)
        {
            if (typeAllPros.TryGetValue(typeEnti.TypeHandle, out var infos))
            {
                // Returning a copy keeps callers from changing the cached sequence.
                return infos.ToList();
            }
            else
            {
                // Only public properties with both a getter and a setter are kept, and any
                // property marked IgnoreAttribute is dropped.
                List<PropertyInfo> properties = typeEnti.GetProperties().Where(p => p.CanRead && p.CanWrite &&
                p.GetCustomAttribute<IgnoreAttribute>() == null).ToList();

                typeAllPros.TryAdd(typeEnti.TypeHandle, properties);

                // On this first call the caller gets the same list object that was just cached, so
                // changing it changes the cached entry.
                return properties;
            }
        }

        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeLogicalKeyPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        public static List<PropertyInfo> GetCacheLogicalKeyInfos(Type typeEnti)
        {
            if (typeLogicalKeyPros.TryGetValue(typeEnti.TypeHandle, out var infos))
            {
                return infos.ToList();
            }
            else
            {
                // Key properties are picked from the filtered full set. A KeyAttribute on a
                // read-only or ignored property is therefore never returned.
                List<PropertyInfo> properties = GetCacheAllPropertyInfos(typeEnti).Where(p => p.GetCustomAttributes().Any(a => a is KeyAttribute)).ToList();
                typeLogicalKeyPros.TryAdd(typeEnti.TypeHandle, properties);
                return properties;
            }
        }

        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeIncrementKeyPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();
        public static List<PropertyInfo> GetCacheIncrementKeyInfos(Type typeEnti)
        {
            if (typeIncrementKeyPros.TryGetValue(typeEnti.TypeHandle, out var infos))
            {
                return infos.ToList();
            }
            else
            {
                // Increment keys follow the same rule and come only from the filtered full set.
                List<PropertyInfo> properties = GetCacheAllPropertyInfos(typeEnti).Where(p => p.GetCustomAttributes().Any(a => a is IncrementKeyAttribute)).ToList();
                typeIncrementKeyPros.TryAdd(typeEnti.TypeHandle, properties);
                return properties;
            }
        }


        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeIgnorePros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        public static List<PropertyInfo> GetCacheIgnoreInfos(Type typeEnti)
        {
            if (typeIgnorePros.TryGetValue(typeEnti.TypeHandle, out var infos))
            {
                return infos.ToList();
            }
            else
            {
                List<PropertyInfo> properties = GetCacheAllPropertyInfos(typeEnti).Where(p => p.GetCustomAttributes().Any(a => a is IgnoreAttribute)).ToList();
                typeIgnorePros.TryAdd(typeEnti.TypeHandle, properties);
                return properties;
            }
        }

        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeIgnoreUpdatePros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        public static List<PropertyInfo> GetCacheIgnoreUpdateInfos(Type typeEnti)
        {
            if (typeIgnoreUpdatePros.TryGetValue(typeEnti.TypeHandle, out var infos))
            {
                return infos.ToList();
            }
            else
            {
                // Properties with UpdateIgnoreAttribute are collected here so update code can
                // exclude them.
                List<PropertyInfo> properties = GetCacheAllPropertyInfos(typeEnti).Where(p => p.GetCustomAttributes().Any(a => a is UpdateIgnoreAttribute)).ToList();
                typeIgnoreUpdatePros.TryAdd(typeEnti.TypeHandle, properties);
                return properties;
            }
        }

        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeColumnPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        public static List<PropertyInfo> GetCacheColumnInfos(Type typeEnti)
        {
            if (typeColumnPros.TryGetValue(typeEnti.TypeHandle, out var infos))
            {
                return infos.ToList();
            }
            else
            {
                List<PropertyInfo> properties = GetCacheAllPropertyInfos(typeEnti).Where(p => p.CanRead && p.CanWrite).ToList();
                typeColumnPros.TryAdd(typeEnti.TypeHandle, properties);
                return properties;
            }
        }

    }
}
