/*
 * Enumerations that drive query building. The GreaterThan-style members are aliases that share the
 * values of Gt, GtAndEqual, Lt and LtAndEqual, so a switch on the short names also handles them.
 * SortType member names are written verbatim into ORDER BY text.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 搜索类型枚举
    /// </summary>
    public enum SearchTypeCondition
    {
        And,
        Or,
    }

    public enum SearchCondition
    {
        Equal,
        NotEqual,
        Like,
        /// <summary>
        /// 大于
        /// </summary>
        Gt,
        /// <summary>
        /// 小于
        /// </summary>
        Lt,

        GtAndEqual,
        LtAndEqual,
        /// <summary>
        /// 自定义条件
        /// </summary>
        CustomDefine,
        GreaterThan = Gt,
        GreaterThanOrEqual = GtAndEqual,
        LessThan = Lt,
        LessThanOrEqual = LtAndEqual
    }

    public enum SortType
    {
        Asc,
        Desc
    }

    public enum SqlOperate
    {
        Insert,
        Update,
        Delete,
        Select
    }
}
