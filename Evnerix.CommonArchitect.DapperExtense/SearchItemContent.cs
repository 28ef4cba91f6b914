/*
 * Builds, for an entity type T, the ordered lists of AND conditions, OR conditions and sort items
 * that describe how T's properties feed search and ordering. Properties with SearchAttribute
 * become items configured from the attribute. In the AND list every other property gets a default
 * equality AND item, while OR items come only from attributed properties. Each list is built on
 * its first request, ordered by index and kept in a field, so later calls return that same list.
 * The base-class overrides copy those lists into List<SearchItemBase>. Value getters and has-value
 * checks are compiled from expression trees once per item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Linq.Expressions;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 搜索基础条件
    /// </summary>
    public abstract class SearchItemContentBase
    {
        /// <summary>
        /// 获取"且"条件 && 集合
        /// </summary>
        /// <returns></returns>
        public abstract List<SearchItemBase> GetAndItems();

        /// <summary>
        /// 获取"或"条件 || 集合
        /// </summary>
        /// <returns></returns>
        public abstract List<SearchItemBase> GetOrItems();

        /// <summary>
        /// 获取 排序条件 集合
        /// </summary>
        /// <returns></returns>
        public abstract List<SearchItemBase> GetSortItems();
    }

    /// <summary>
    /// 搜索条件集合
    /// </summary>
    public class SearchItemContent<T> : SearchItemContentBase where T : class
    {
        private Type curType;
        /// <summary>
        /// The three lists stay null until their accessor first runs. After that they are reused
        /// as-is.
        /// </summary>
        private List<SearchItem<T>> orItems;
        private List<SearchItem<T>> andItems;
        private List<SortItem> sortItems;

        public SearchItemContent()
        {
            curType = typeof(T);
        }

        /// <summary>
        /// 通过搜索条件创建搜索项
        /// </summary>
        /// <param name="searchAttri"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        private SearchItem<T> CreateSearchItemByAttri(SearchAttribute searchAttri, PropertyInfo pi)
        {
            SearchItem<T> searchItem = new SearchItem<T>();
            searchItem.PropName = pi.Name;
            // A blank MatchColumnName falls back to the property name.
            searchItem.ItemName = string.IsNullOrEmpty(searchAttri.MatchColumnName) ? pi.Name : searchAttri.MatchColumnName;
            searchItem.SearchIndex = searchAttri.Index;
            searchItem.SearchType = searchAttri.SearchType;
            searchItem.SearchCond = searchAttri.SearchCond;
            searchItem.CustomFmtDefine = searchAttri.CustomFmtDefine;

            searchItem.IsIgnoreEmpty = searchAttri.IsIgnoreEmpty;
            searchItem.ValueFmt = searchAttri.ValueFmt;

            searchItem.GetItemVal = CreateItemValueFunc(pi);
            // IsIgnoreEmpty is passed on so that the has-value check can also treat an empty
            // string as no value.
            searchItem.ItemHasVal = CreateItemHasValueFunc(pi, searchItem.IsIgnoreEmpty);

            if (searchItem.CustomFmtDefine != null)
            {
                // Activator.CreateInstance needs a public parameterless constructor on the format
                // type. A type that does not implement ICustomFmtDefine is skipped, and
                // IsCustomDefine keeps its default.
                object defInstance = Activator.CreateInstance(searchItem.CustomFmtDefine);
                if (defInstance != null)
                {
                    if (defInstance is ICustomFmtDefine)
                    {
                        searchItem.IsCustomDefine = true;
                        searchItem.CustomDefineInstance = (defInstance as ICustomFmtDefine);
                    }
                }
            }

            searchItem.Init();
            return searchItem;
        }

        /// <summary>
        /// 通过类属性创建搜素项  --- 默认使用&&  == 来搜索数据 
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        private SearchItem<T> CreateSearchItemByPro(PropertyInfo pi)
        {
            SearchItem<T> searchItem = new SearchItem<T>();
            searchItem.PropName = pi.Name;
            searchItem.ItemName = pi.Name;

            searchItem.SearchType = SearchTypeCondition.And;
            searchItem.SearchCond = SearchCondition.Equal;

            searchItem.GetItemVal = CreateItemValueFunc(pi);
            // Default items test for null only, with no empty-string check.
            searchItem.ItemHasVal = CreateItemHasValueFunc(pi);
            searchItem.IsCustomDefine = false;

            searchItem.Init();
            return searchItem;
        }

        /// <summary>
        /// 构建获取某属性的表达式函数 lambda (t {namespace}.Attemper) => t.{Name}
        /// </summary>
        /// <param name="pi"></param>
        /// <returns></returns>
        private Func<T, object> CreateItemValueFunc(PropertyInfo pi)
        {
            // lambda (t {namespace}.Attemper) => t.{Name}

            ParameterExpression pe = Expression.Parameter(curType);
            // The property is looked up by name on curType, which equals typeof(T).
            MemberExpression me = Expression.Property(pe, pi.Name);
            // Convert boxes value-type properties so the body fits Func<T, object>.
            UnaryExpression ue = Expression.Convert(me, typeof(object));
            Expression<Func<T, object>> lambda = Expression.Lambda<Func<T, object>>(ue, new ParameterExpression[] { pe });

            return lambda.Compile();
        }

        /// <summary>
        /// 获取某属性是否有值
        /// </summary>
        /// <param name="pi"></param>
        /// <param name="IsIgnoreEmpty"></param>
        /// <returns></returns>
        private Func<T, bool> CreateItemHasValueFunc(PropertyInfo pi, bool IsIgnoreEmpty = false)
        {
            // A non-nullable value type can never be null, so it always counts as having a value.
            // An int property holding 0 still takes part in the search.
            if (pi.PropertyType.IsValueType)
            {
                if (!(pi.PropertyType.IsGenericType && pi.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                {
                    return (T obj) => { return true; };
                }
            }

            ParameterExpression pe = Expression.Parameter(curType);
            MemberExpression me = Expression.Property(pe, pi.Name);
            // The null constant is typed as the property type so NotEqual compares matching types.
            ConstantExpression ce = Expression.Constant(null, pi.PropertyType);

            Expression ue = Expression.NotEqual(me, ce);

            if (IsIgnoreEmpty)
            {
                // This comparison with "" only builds for string properties. For other types,
                // Expression.NotEqual throws when the item is created.
                ConstantExpression ce1 = Expression.Constant("");
                BinaryExpression be1 = Expression.NotEqual(me, ce1);

                // Expression.And on two booleans is a non-short-circuit logical AND. The result is
                // true only when the value is neither null nor "".
                ue = Expression.And(ue, be1);
            }

            Expression<Func<T, bool>> lambda = Expression.Lambda<Func<T, bool>>(ue, new ParameterExpression[] { pe });

            return lambda.Compile();
        }

        /// <summary>
        /// 搜索 "或" 条件项目
        /// </summary>
        /// <returns></returns>
        public List<SearchItem<T>> OrItems()
        {
            if (orItems != null)
                return orItems;

            orItems = new List<SearchItem<T>>();

            List<PropertyInfo> properties = SearchTypeDefine.GetSearchAttriProperties(curType);
            foreach (PropertyInfo pi in properties)
            {
                // SearchIgnoreAttribute derives from SearchAttribute, so this lookup also returns
                // it.
                SearchAttribute searchAttr = pi.GetCustomAttribute<SearchAttribute>();
                if (searchAttr.SearchType == SearchTypeCondition.Or)
                {
                    SearchItem<T> searchItem = CreateSearchItemByAttri(searchAttr, pi);
                    orItems.Add(searchItem);
                }
            }

            orItems = SearchItemResort(orItems);

            return orItems;
        }

        /// <summary>
        /// 对搜索项重新排序  --- 为空的进行设置默认的索引值
        /// </summary>
        /// <param name="searchActItems"></param>
        /// <returns></returns>
        private List<SearchItem<T>> SearchItemResort(List<SearchItem<T>> searchActItems)
        {
            // Worked example: indexes [3, null, 1, null] give max 3, so maxIndex starts at 4. The
            // counter moves forward for every item, so the nulls become 5 and 7, and the sorted
            // result is 1, 3, 5, 7. With no indexes at all, the items get 1, 2, 3 in order.
            var indexItems = searchActItems.Where(p => p.SearchIndex.HasValue).ToList();
            int maxIndex = 1;
            if (indexItems != null && indexItems.Count > 0)
            {
                // Max over int? returns int?. The .Value is safe here because this list holds only
                // items that have a value.
                int indexExect = indexItems.Max(p => p.SearchIndex).Value;
                maxIndex = indexExect + 1;
            }

            foreach (SearchItem<T> searchActItem in searchActItems)
            {
                if (!searchActItem.SearchIndex.HasValue)
                {
                    searchActItem.SearchIndex = maxIndex;
                }
                maxIndex++;
            }

            // OrderBy is stable, so items with equal indexes keep their declaration order.
            return searchActItems.OrderBy(p => p.SearchIndex).ToList();
        }

        /// <summary>
        /// 查询 "且" 条件项目
        /// </summary>
        /// <returns></returns>
        public List<SearchItem<T>> AndItems()
        {
            if (andItems != null)
                return andItems;

            andItems = new List<SearchItem<T>>();

            // Properties are matched to the search-attribute set by name. Matched ones are
            // configured from the attribute, and the rest get default equality AND items.
            List<PropertyInfo> properties = SearchTypeDefine.GetCustomProperties(curType);

            List<PropertyInfo> searchProperties = SearchTypeDefine.GetSearchAttriProperties(curType);

            foreach (PropertyInfo pi in properties)
            {
                if (searchProperties.Any(p => p.Name == pi.Name))
                {
                    SearchAttribute searchAttr = pi.GetCustomAttribute<SearchAttribute>();
                    // OR-typed properties are left out here because OrItems collects them.
                    if (searchAttr.SearchType != SearchTypeCondition.Or)
                    {
                        SearchItem<T> searchItem = CreateSearchItemByAttri(searchAttr, pi);
                        andItems.Add(searchItem);
                    }
                }
                else
                {
                    SearchItem<T> searchItem = CreateSearchItemByPro(pi);
                    andItems.Add(searchItem);
                }
            }

            andItems = SearchItemResort(andItems);

            return andItems;
        }

        #region 构建拓展属性信息

        private SortItem CreateSortItem(SortAttribute sortAttri, PropertyInfo pi)
        {
            SortItem si = new SortItem();
            si.SortIndex = sortAttri.SortIndex;
            // A blank SortName falls back to the property name.
            si.SortName = string.IsNullOrEmpty(sortAttri.SortName) ? pi.Name : sortAttri.SortName;
            si.OrderType = sortAttri.OrderType;
            return si;
        }

        /// <summary>
        /// "排序"项目集合
        /// </summary>
        /// <returns></returns>
        public List<SortItem> SortItems()
        {
            if (sortItems != null)
                return sortItems;

            sortItems = new List<SortItem>();

            List<PropertyInfo> properties = SearchTypeDefine.GetSortProperties(curType);
            foreach (PropertyInfo pi in properties)
            {
                SortAttribute sortAttri = pi.GetCustomAttribute<SortAttribute>();

                SortItem sortItem = CreateSortItem(sortAttri, pi);
                sortItems.Add(sortItem);

            }
            // Sort items get no default index. Under the default int? comparer, a null SortIndex
            // sorts before every set index.
            sortItems = sortItems.OrderBy(p => p.SortIndex).ToList();
            return sortItems;
        }

        public override List<SearchItemBase> GetAndItems()
        {
            List<SearchItem<T>> andItems = AndItems();
            // Each call returns a new upcast copy, but the SearchItem<T> objects inside are the
            // cached ones.
            return andItems.ToList<SearchItemBase>();
        }

        public override List<SearchItemBase> GetOrItems()
        {
            List<SearchItem<T>> orItems = OrItems();
            return orItems.ToList<SearchItemBase>();
        }

        public override List<SearchItemBase> GetSortItems()
        {
            List<SortItem> sortItems = SortItems();
            return sortItems.ToList<SearchItemBase>();
        }
        #endregion

    }
}
