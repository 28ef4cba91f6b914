using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// Source of where and sort SQL and their parameters. The parameter names in WhereSql match the
    /// keys of WhereParams.
    /// </summary>
    public interface ISpecification
    {
        /// <summary>
        /// 总的搜索条件
        /// </summary>
        SearchBase SearchBaseInfo { get; set; }
        /// <summary>
        /// 总的分页条件
        /// </summary>
        SearchPagination PagingInfos { get; set; }

        #region sql提供功能
        /// <summary>
        /// 输出sql搜索条件
        /// </summary>
        /// <returns></returns>
        string WhereSql();
        /// <summary>
        /// 输出排序条件
        /// </summary>
        /// <returns></returns>
        string SortSql();
        /// <summary>
        /// 输出搜索params
        /// </summary>
        /// <returns></returns>
        Dictionary<string, object> WhereParams();
        /// <summary>
        /// 输出排序params
        /// </summary>
        /// <returns></returns>
        Dictionary<string, object> SortParams();
        #endregion
    }
}
