using System.Collections.Generic;

namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 分页数据定义
    /// </summary>
    public class PageContent<T>
    {
        /// <summary>
        /// 是否查询当前页及往前所有数据
        /// </summary>
        public bool IsCurToInfinity { get; set; }

        /// <summary>
        /// 页面大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 当前页面号
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 总数据条数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public IList<T> ContentList { get; set; }   
    }
}
