/*
 * Reflects over entity types to find the properties that take part in searching and sorting,
 * caching each result per type handle so reflection runs once per type. GetAllProperties gives the
 * base set: read-write properties without SearchIgnoreAttribute. The other three methods filter
 * that set. Custom properties drop any whose name matches a SearchPagination property. The search
 * and sort sets keep only properties that carry SearchAttribute or SortAttribute. A cache hit
 * returns a fresh list copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;
using System.Linq;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class SearchTypeDefine
    {
        /// <summary>
        /// 搜索基类默认属性，不需要实体指定搜索
        /// </summary>
        static IEnumerable<PropertyInfo> searchDefaultProps = new List<PropertyInfo>();

        /// <summary>
        ///实体所有属性缓存
        /// </summary>
        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeAllPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        /// <summary>
        /// 实体类型自定义搜索属性缓存
        /// </summary>
        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeCustomPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        /// <summary>
        /// 实体类型搜索属性缓存
        /// </summary>
        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeSearchAttriPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        /// <summary>
        /// 实体类型排序属性缓存
        /// </summary>
        static ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>> typeSortPros = new ConcurrentDictionary<RuntimeTypeHandle, IEnumerable<PropertyInfo>>();

        static SearchTypeDefine()
        {
            searchDefaultProps = typeof(SearchPagination).GetProperties().ToList();
        }


        /// <summary>
        /// 当搜索对象是基类对象时，反射该实体可使用的属性
        /// </summary>
        /// <param name="typeEnti"></param>
        /// <returns></returns>
        public static List<PropertyInfo> GetAllProperties(Type typeEnti)
        {
            IEnumerable<PropertyInfo> properties;

            // On concurrent first calls several threads may reflect the same type; TryAdd keeps
            // the first result, and each thread returns its own equivalent list.
            if (typeAllPros.TryGetValue(typeEnti.TypeHandle, out properties))
            {
                return properties.ToList();
            }

            // Example: a get-only property, or one marked with SearchIgnore, is left out.
            var conditionProps = typeEnti.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<SearchIgnoreAttribute>() == null).ToList();
            typeAllPros.TryAdd(typeEnti.TypeHandle, conditionProps);

            return conditionProps;
        }

        /// <summary>
        /// 当搜索对象是继承类类对象时，使用该方法来获取实体自定义的属性
        /// </summary>
        /// <param name="typeEnti"></param>
        /// <returns></returns>
        public static List<PropertyInfo> GetCustomProperties(Type typeEnti)
        {
            IEnumerable<PropertyInfo> properties;

            if (typeCustomPros.TryGetValue(typeEnti.TypeHandle, out properties))
            {
                return properties.ToList();
            }

            // Matching is by name only, so an entity property named PageSize is dropped even if
            // its type differs.
            var conditionProps = GetAllProperties(typeEnti).Where(p => !(searchDefaultProps.Any(u => u.Name == p.Name))).ToList();
            typeCustomPros.TryAdd(typeEnti.TypeHandle, conditionProps);

            return conditionProps;
        }
        //获得符合根据搜索条件进行搜索的特性
        public static List<PropertyInfo> GetSearchAttriProperties(Type typeEnti)
        {
            IEnumerable<PropertyInfo> properties;

            if (typeSearchAttriPros.TryGetValue(typeEnti.TypeHandle, out properties))
            {
                return properties.ToList();
            }

            var allProps = GetAllProperties(typeEnti);

            // The attribute test uses is, so subclasses of SearchAttribute also qualify.
            var conditionProps = allProps.Where(p => p.GetCustomAttributes().Any(a => a is SearchAttribute)).ToList();
            typeSearchAttriPros.TryAdd(typeEnti.TypeHandle, conditionProps);

            return conditionProps;
        }
        //获取符号排序的条件
        public static List<PropertyInfo> GetSortProperties(Type typeEnti)
        {
            IEnumerable<PropertyInfo> properties;

            if (typeSortPros.TryGetValue(typeEnti.TypeHandle, out properties))
            {
                return properties.ToList();
            }

            var allProps = GetAllProperties(typeEnti);

            var conditionProps = allProps.Where(p => p.GetCustomAttributes().Any(a => a is SortAttribute)).ToList();
            typeSortPros.TryAdd(typeEnti.TypeHandle, conditionProps);

            return conditionProps;
        }
    }
}
