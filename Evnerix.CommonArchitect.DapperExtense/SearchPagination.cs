namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// Paging state carried on the search entity. Its property names are excluded from the custom
    /// search properties in SearchTypeDefine.
    /// </summary>
    public class SearchPagination : SearchBase
    {

        #region 分页 
        /// <summary>
        /// 是否是滚动分页
        /// </summary>
        public bool IsCurToInfinity { get; set; }

        /// <summary>
        /// 每页的大小
        /// </summary>
        public int? PageSize { get; set; }
        /// <summary>
        /// 页索引下标
        /// </summary>
        public int? PageIndex { get; set; }

        /// <summary>
        /// 总的数目
        /// </summary>
        public int? TotalCount { get; set; }

        /// <summary>
        /// 起始记录
        /// </summary>
        public int? StartNumber { get; set; }
        /// <summary>
        /// 结束记录
        /// </summary>
        public int? EndNumber { get; set; }

        /// <summary>
        /// 创建分页对象
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public static SearchPagination CreatePagingEnti(int pageSize = 20, int pageIndex = 1)
        {
            return new SearchPagination() { PageSize = pageSize, PageIndex = pageIndex };
        }
        #endregion
    }
}
