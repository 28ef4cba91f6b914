/*
 * Describes one searchable field: its column (ItemName), its parameter name (PropName), its
 * comparison, and how to read or test the value on an entity of type T. Init must run after
 * SearchCond is set and before SqlConditon or SqlParam, because it creates the condition strategy
 * those calls delegate to. SpecificationContext drives each item through IsParam, then
 * SqlConditon, then either Value or SqlParam. When IsCustomDefine is on, CustomDefineInstance
 * replaces both the inclusion test and the SQL text.
 */
using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class SearchItem<T> : SearchItemBase where T : class
    {

        public SearchItem()
        {

        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        public void Init()
        {
            InitSqlCondition();
        }

        private void InitSqlCondition()
        {
            SearchConditionTypeBase searchConditionTypeBase;
            // Like gets the pattern-building strategy; every other condition, CustomDefine
            // included, uses a plain comparison.
            switch (SearchCond)
            {
                case SearchCondition.Equal:
                case SearchCondition.NotEqual:
                case SearchCondition.Gt:
                case SearchCondition.Lt:
                case SearchCondition.GtAndEqual:
                case SearchCondition.LtAndEqual:
                    searchConditionTypeBase = new SearchConditionNormal<T>(this);
                    break;
                case SearchCondition.Like:
                    searchConditionTypeBase = new SearchConditionLike<T>(this);
                    break;
                default:
                    searchConditionTypeBase = new SearchConditionNormal<T>(this);
                    break;

            }
            SearchConditionType = searchConditionTypeBase;
        }

        /// <summary>
        /// Null until Init runs; SqlConditon and SqlParam dereference it.
        /// </summary>
        private SearchConditionTypeBase SearchConditionType { get; set; }

        /// <summary>
        /// 搜索属性名称，用于拼接
        /// </summary>
        public override string PropName { get; set; }

        /// <summary>
        /// 搜索条件时生成的字段名
        /// </summary>
        public override string ItemName { get; set; }

        /// <summary>
        /// 搜索时生成条件的优先级索引 
        /// </summary>
        public int? SearchIndex { get; set; }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public SearchTypeCondition SearchType { get; set; }

        /// <summary>
        /// 搜索条件.
        /// </summary>
        public SearchCondition SearchCond { get; set; }

        /// <summary>
        /// 搜索语句格式化段,与搜索条件，即SearchCond 取值冲突,SearchCond指定了规则，ValueFmt  传入语句片段 支持多个
        /// </summary>
        public string ValueFmt { get; set; }

        /// <summary>
        /// 是否忽略空
        /// </summary>
        public bool IsIgnoreEmpty { get; set; }

        /// <summary>
        /// 是否自定义获取搜索条件,包括自定义格式字符串，和条件参数
        /// </summary>
        public bool IsCustomDefine { get; set; }

        /// <summary>
        /// 自定义实体类型
        /// </summary>
        public Type CustomFmtDefine { get; set; }

        /// <summary>
        /// 自定义方法属性
        /// </summary>
        public ICustomFmtDefine CustomDefineInstance { get; set; }

        /// <summary>
        /// 获实体的属性值
        /// </summary>
        public Func<T, object> GetItemVal { get; set; }

        /// <summary>
        /// 当前属性值是否存在对象中
        /// </summary>
        public Func<T, bool> ItemHasVal { get; set; }

        /// <summary>
        /// 是否传了值
        /// </summary>
        public bool IsSetVal { get; set; } = false;

        private object _value = null;
        /// <summary>
        /// 已经设置得参数值,目前只支持 int，string，datetime，bool 这类原子类型
        /// </summary>
        public object Value
        {
            get
            {
                return this._value;
            }
            // Any assignment, null included, marks the item as set; after a null assignment
            // IsParam returns false instead of falling back to the entity.
            set
            {
                this._value = value;
                IsSetVal = true;
            }
        }


        public override bool IsParam(object enti)
        {
            // A custom definition takes priority over both a set Value and the entity lookup;
            // CustomDefineInstance must be non-null whenever IsCustomDefine is true.
            if (IsCustomDefine)
            {
                // The custom definition decides whether the item contributes to the where clause.
                return CustomDefineInstance.IsNeedConvert(enti, this);
            }

            //如果手动赋值，则区直接返回
            if (IsSetVal)
            {
                if (Value == null)
                {
                    return false;
                }
                return true;
            }


            // Entity path: a null entity, or one that is not a T, excludes the item; otherwise
            // ItemHasVal decides.
            bool bResult = false;

            T tEnti = enti as T;
            if (tEnti != null)
            {
                bResult = ItemHasVal(tEnti);
            }

            return bResult;
        }

        public override string SqlConditon(object paramVal)
        {
            // SpecificationContext passes the entity here, so a custom Convert receives the entity
            // despite the parameter name.
            if (IsCustomDefine)
            {
                return CustomDefineInstance.Convert(paramVal, this);
            }
            return SearchConditionType.SearchFormat();
        }

        /// <summary>
        /// Ignores Value; SpecificationContext reads a set Value itself and only falls back here
        /// when none was set.
        /// </summary>
        public override object SqlParam(object enti)
        {

            return SearchConditionType.GetSqlParam(enti);
        }
    }
}
