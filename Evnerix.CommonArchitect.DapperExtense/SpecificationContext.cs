/*
 * Collects and-items, or-items and sort items for entity type T and renders them into a where
 * clause, its parameter dictionary and an ORDER BY list. The entity constructor takes the item
 * sets from ResolveSearchItems and reads every condition value from that entity; if the entity is
 * a paging entity, it also becomes PagingInfos. WhereSql, WhereParams and SortSql compute once and
 * cache their results, so items added through Add, Or or Sort after the first call do not change
 * the output. Add, Or and Sort return the same instance, so calls can be chained.
 */
using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 组合条件分析
    /// 1、单组合一条件
    ///   单条件组，及最简单的 and  == 
    /// 2、
    ///多条件的时候，有多个and组合和单个or条件组合
    ///二者并不冲突，因为or是作为一组组合的，or组合本身可以通过add再次分组
    ///说明and是作为顶层，基本条件的
    ///也就是说基础搜索 = and + or
    ///如果or只有一个，那么就剩下and，那么可以解决上面既是单条件也是单组合的情况
    ///and和or的数量 即使传、可以word_True  and(andName,andPhone)  or(or username)
    ///当and ，or 同时传值时候上面t条件为真，word与sql进行组合[{wordsql}] and (andsql) or(orsql)
    ///当只传and时候，条件为word_True and (andSql)
    ///当只穿or时候，条件1（word_True） and (or sql)条件1过滤没有意义
    ///当这全都没有传时候，其添加条件告诉单组合就是逻辑真，那么加上其文词搜索条件sql1（包含文词搜索or文词搜索and,默认是and组）
    ///
    ///
    /// 默认的是and,文词搜索没有or的问题
    /// 搜索条件本省存在分组函数，自动进行搜索自动分组，在其结构上分块出来
    /// 
    /// 搜索条件在规整的的时候是结构化，一行一条
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SpecificationContext<T> : ISpecification<T> where T : class
    {
        /// <summary>
        /// Source of search values; it is null after the parameterless constructor, so items
        /// without a set Value are then skipped unless custom-defined.
        /// </summary>
        private T specificationEnti;
        private SearchItemContent<T> searchFactItem;
        private SearchPagination pagingInfos;
        private SearchBase searchBaseInfo;

        /// <summary>
        /// Cached results; null means not yet built.
        /// </summary>
        private string sortSql;
        private Dictionary<string, object> whereParams;
        private string whereSql;

        public static SpecificationContext<T> GetInstance()
        {
            return new SpecificationContext<T>();
        }
        /// <summary>
        /// The entity constructor's Init overwrites these with the lists from the resolved item
        /// set.
        /// </summary>
        public List<SearchItem<T>> addItems = new List<SearchItem<T>>();
        public List<SearchItem<T>> orItems = new List<SearchItem<T>>();
        public List<SortItem> sortItems = new List<SortItem>();
        public SpecificationContext()
        {

        }

        public SpecificationContext(T instance) : this()
        {
            this.specificationEnti = instance;

            // Paging settings come from the entity itself when it derives from SearchPagination;
            // otherwise PagingInfos stays null until set.
            SearchPagination pageBase = this.specificationEnti as SearchPagination;
            if (pageBase != null)
            {
                this.pagingInfos = pageBase;
            }

            // Must run before Init, which reads the and, or and sort lists from this item set.
            this.searchFactItem = ResolveSearchItems.GetEntiItem<T>();
            Init();
        }

        private void Init()
        {
            addItems = searchFactItem.AndItems();
            orItems = searchFactItem.OrItems();
            sortItems = searchFactItem.SortItems();
        }

        #region 分页与其他基础搜索条件
        public virtual SearchPagination PagingInfos
        {
            get
            {
                return pagingInfos;
            }
            set
            {
                pagingInfos = value;
            }
        }

        public virtual SearchBase SearchBaseInfo
        {
            get
            {
                return searchBaseInfo;
            }
            set
            {
                searchBaseInfo = value;
            }
        }
        #endregion


        #region 基础搜索与参数
        public virtual ISpecification<T> Add(SearchItem<T> condition)
        {
            this.addItems.Add(condition);

            return this;
        }


        public virtual ISpecification<T> Or(SearchItem<T> condition)
        {
            this.orItems.Add(condition);
            return this;
        }

        public virtual ISpecification<T> Sort(SortItem condition)
        {
            sortItems.Add(condition);
            return this;
        }

        public virtual Dictionary<string, object> SortParams()
        {
            // Sort terms are literal text, so there are never any sort parameters.
            return new Dictionary<string, object>();
        }

        public virtual string SortSql()
        {
            // Cached after the first call; when there are no sort items, an empty string is
            // cached.
            if (sortSql != null)
                return sortSql;

            if (sortItems.Count > 0)
            {
                string sortSqlFormat = "";
                foreach (var item in sortItems)
                {
                    if (string.IsNullOrEmpty(sortSqlFormat))
                    {
                        // Example: items CreateTime Desc then Id Asc give "CreateTime Desc,Id
                        // Asc".
                        sortSqlFormat = item.SqlConditon(this.specificationEnti);
                    }
                    else
                    {
                        sortSqlFormat += "," + item.SqlConditon(this.specificationEnti);
                    }

                }
                sortSql = sortSqlFormat;
            }
            else
            {
                sortSql = "";
            }

            return sortSql;
        }

        public virtual Dictionary<string, object> WhereParams()
        {
            // Parameters are filled as a side effect of WhereSql, so building the clause populates
            // them.
            if (whereParams == null)
                WhereSql();
            return whereParams;
        }

        /// <summary>
        /// And items are joined with " and ", or items are joined with " or " and the or group is
        /// appended in parentheses with " and ", so the result reads "a and b and (c or d)".
        /// </summary>
        public virtual string WhereSql()
        {
            if (whereSql != null)
                return whereSql;

            // Because whereSql is cached, this runs once per instance.
            whereParams = new Dictionary<string, object>();

            string wheresqlString = "";
            //先处理addnews

            foreach (var item in addItems)
            {
                // Items are checked in list order, and only those that report a value contribute
                // text and a parameter.
                bool isHas = item.IsParam(this.specificationEnti);
                if (isHas)
                {
                    string sqlcondiont = item.SqlConditon(this.specificationEnti);

                    if (!string.IsNullOrEmpty(sqlcondiont))
                    {
                        if (string.IsNullOrEmpty(wheresqlString))
                        {
                            wheresqlString = sqlcondiont;
                        }
                        else
                        {
                            wheresqlString = wheresqlString + " and " + sqlcondiont;
                        }

                        // Custom-defined and-items contribute text only; no parameter is recorded
                        // for them here.
                        if (!item.IsCustomDefine)
                        {
                            object paramVal;
                            //如果设置了手动参数，则使用手动参数
                            if (item.IsSetVal)
                            {
                                paramVal = item.Value;
                            }
                            else
                            {
                                paramVal = item.SqlParam(this.specificationEnti);
                            }
                            // Parameters are keyed by PropName; when two items share one, the
                            // first value is kept and both fragments bind to it.
                            if (!whereParams.ContainsKey(item.PropName))
                                whereParams.Add(item.PropName, paramVal);
                        }

                    }
                }


            }

            //筛选or
            string orSqlString = "";
            foreach (var item in orItems)
            {
                bool isHas = item.IsParam(this.specificationEnti);
                if (isHas)
                {
                    string sqlcondiont = item.SqlConditon(this.specificationEnti);


                    if (!string.IsNullOrEmpty(sqlcondiont))
                    {
                        if (string.IsNullOrEmpty(orSqlString))
                        {
                            orSqlString = sqlcondiont;
                        }
                        else
                        {
                            orSqlString += " or " + sqlcondiont;
                        }

                        // Unlike the and loop, or-items record a parameter even when
                        // custom-defined.
                        object paramVal;
                        //如果设置了手动参数，则使用手动参数
                        if (item.IsSetVal)
                        {
                            paramVal = item.Value;
                        }
                        else
                        {
                            paramVal = item.SqlParam(this.specificationEnti);
                        }
                        if (!whereParams.ContainsKey(item.PropName))
                            whereParams.Add(item.PropName, paramVal);


                    }
                }

            }

            // With no qualifying and-items, the or group is used alone without parentheses; with
            // nothing qualifying at all, the clause is an empty string, and that is cached too.
            if (!string.IsNullOrEmpty(orSqlString))
            {
                if (string.IsNullOrEmpty(wheresqlString))
                {
                    wheresqlString = orSqlString;
                }
                else
                {
                    wheresqlString = wheresqlString + " and (" + orSqlString + ")";
                }
            }

            whereSql = wheresqlString;

            return whereSql;
        }
        #endregion

        public void Dispose()
        {
        }
    }
}
