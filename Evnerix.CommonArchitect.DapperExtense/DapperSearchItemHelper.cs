/*
 * Turns a property-selecting lambda into search and sort descriptors for an entity type.
 * ReflectHelper.GetProperInfo unwraps the lambda and any Convert node to reach the accessed
 * member. SearchItemHelper then maps that PropertyInfo to a column name: it uses a non-empty
 * ColumnAttribute.ColumnName or SortAttribute.SortName, and otherwise the property name. Both
 * mappings are cached in two public static dictionaries that every caller shares, keyed first by
 * the entity's type handle and then by property name. CreateSearchItemDetail and CreateSortItem
 * build on these lookups, filling a SearchItem<T> or a SortItem from the resolved column.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 表达式帮助类
    /// </summary>
    public class ReflectHelper
    {
        /// <summary>
        /// 获取属性信息
        /// </summary>
        /// <param name="lambda"></param>
        /// <returns></returns>
        public static PropertyInfo GetProperInfo(LambdaExpression lambda)
        {
            Expression expr = lambda;
            // The loop peels one node per pass. For t => (object)t.Age the chain is Lambda, then
            // Convert (the boxing to object), then MemberAccess, so it runs three times before
            // returning.
            for (; ; )
            {
                switch (expr.NodeType)
                {
                    case ExpressionType.Lambda:
                        expr = ((LambdaExpression)expr).Body;
                        break;
                    case ExpressionType.Convert:
                        expr = ((UnaryExpression)expr).Operand;
                        break;
                    case ExpressionType.MemberAccess:
                        MemberExpression memberExpression = (MemberExpression)expr;
                        MemberInfo mi = memberExpression.Member;

                        // A field access such as t => t.code also arrives here, and the direct
                        // cast then throws InvalidCastException. Only property accesses produce a
                        // result.
                        return (PropertyInfo)mi;
                    default:
                        // Any other node, such as a method call or a constant, gives null. The
                        // callers in SearchItemHelper pass that null straight to
                        // GetConditionColumn or GetSortColumn, which read pi.Name.
                        return null;
                }
            }
        }
    }

    public class SearchItemHelper
    {
        public static ConcurrentDictionary<RuntimeTypeHandle, ConcurrentDictionary<string, ColumnInfo>> DictWhereItems = new ConcurrentDictionary<RuntimeTypeHandle, ConcurrentDictionary<string, ColumnInfo>>();

        public static ConcurrentDictionary<RuntimeTypeHandle, ConcurrentDictionary<string, SortInfo>> DictSortItems = new ConcurrentDictionary<RuntimeTypeHandle, ConcurrentDictionary<string, SortInfo>>();

        public static ColumnInfo GetConditionColumn<T>(PropertyInfo pi)
        {
            Type tab = typeof(T);

            RuntimeTypeHandle tabHandle = tab.TypeHandle;

            // Two threads may both see the key missing, but TryAdd keeps only the first inner
            // dictionary. The indexer below then reads that winner, so every caller ends up
            // sharing one per-type dictionary.
            if (!DictWhereItems.ContainsKey(tabHandle))
            {
                DictWhereItems.TryAdd(tabHandle, new ConcurrentDictionary<string, ColumnInfo>());
            }

            ConcurrentDictionary<string, ColumnInfo> wheres = DictWhereItems[tabHandle];

            string _proName = pi.Name;

            // The cache key is the property name alone, so a name on T always resolves to the
            // first ColumnInfo stored for it.
            if (wheres.ContainsKey(pi.Name))
            {
                return wheres[_proName];
            }
            else
            {
                // Only the first ColumnAttribute is used. A missing attribute or a blank
                // ColumnName both fall back to the property name.
                Attribute attr = pi.GetCustomAttributes().FirstOrDefault(p => p is ColumnAttribute);
                ColumnInfo column = new ColumnInfo();
                if (attr != null)
                {
                    ColumnAttribute colAttr = attr as ColumnAttribute;
                    column.ColumnName = string.IsNullOrEmpty(colAttr.ColumnName) ? pi.Name : colAttr.ColumnName;
                }
                else
                {
                    column.ColumnName = pi.Name;
                }

                column.PropertyName = _proName;
                column.ColumnType = pi.PropertyType;

                // If a concurrent call stored first, TryAdd does nothing. This call then returns
                // its own equal copy, while later calls get the stored one.
                wheres.TryAdd(_proName, column);

                return column;
            }
        }

        /// <summary>
        /// Mirrors GetConditionColumn but reads SortAttribute.SortName and caches in DictSortItems.
        /// A property with no SortAttribute still becomes sortable under its own name.
        /// </summary>
        public static SortInfo GetSortColumn<T>(PropertyInfo pi)
        {
            Type tab = typeof(T);

            RuntimeTypeHandle tabHandle = tab.TypeHandle;

            if (!DictSortItems.ContainsKey(tabHandle))
            {
                DictSortItems.TryAdd(tabHandle, new ConcurrentDictionary<string, SortInfo>());
            }

            ConcurrentDictionary<string, SortInfo> sorts = DictSortItems[tabHandle];

            string _proName = pi.Name;

            if (sorts.ContainsKey(pi.Name))
            {
                return sorts[_proName];
            }
            else
            {
                Attribute attr = pi.GetCustomAttributes().FirstOrDefault(p => p is SortAttribute);
                SortInfo sort = new SortInfo();
                if (attr != null)
                {
                    SortAttribute colAttr = attr as SortAttribute;
                    sort.ColumnName = string.IsNullOrEmpty(colAttr.SortName) ? pi.Name : colAttr.SortName;
                }
                else
                {
                    sort.ColumnName = pi.Name;
                }

                sort.PropertyName = _proName;
                sort.ColumnType = pi.PropertyType;

                sorts.TryAdd(_proName, sort);

                return sort;
            }
        }

        public static SearchItem<T> CreateSearchItem<T>(Expression<Func<T, object>> func, SearchCondition condition, object value, string proName = "") where T : class
        {
            // Forwards with no value format and with IsIgnoreEmpty false.
            return CreateSearchItemDetail<T>(func, condition, value, "",false,proName);
        }

        public static SearchItem<T> CreateSearchItemDetail<T>(Expression<Func<T, object>> func, SearchCondition condition, object value, string valueFmt = "", bool isIgnoreEmpty = false, string proName = "") where T : class
        {
            SearchItem<T> searchItem = new SearchItem<T>();

            PropertyInfo pi = ReflectHelper.GetProperInfo(func);

            ColumnInfo column = GetConditionColumn<T>(pi);

            // proName replaces only PropName. ItemName keeps the resolved column name, so a
            // proName of "StartTime" on a property mapped to column "CreateTime" still searches
            // CreateTime.
            searchItem.PropName = string.IsNullOrEmpty(proName) ? column.PropertyName : proName;
            searchItem.ItemName = column.ColumnName;
            // The accessor is compiled on every call and is not cached.
            searchItem.GetItemVal = func.Compile();
            searchItem.SearchCond = condition;
            searchItem.SearchType = SearchTypeCondition.And;
            searchItem.Value = value;
            searchItem.ValueFmt = valueFmt;
            searchItem.IsIgnoreEmpty = isIgnoreEmpty;
            // Init is called only after every field above has been assigned.
            searchItem.Init();

            return searchItem;
        }

        public static SortItem CreateSortItem<T>(Expression<Func<T, object>> func, SortType sortType = SortType.Desc)
        {
            SortItem sort = new SortItem();

            PropertyInfo pi = ReflectHelper.GetProperInfo(func);

            SortInfo column = GetSortColumn<T>(pi);

            // Only the name and order are set, and SortIndex stays unset. Without an explicit
            // sortType the order is Desc.
            sort.SortName = column.ColumnName;
            sort.OrderType = sortType;

            return sort;
        }
    }
}
