using Microsoft.AspNetCore.Mvc;

namespace Evnerix.ApiCommon.Result
{
    /// <summary>
    /// 分页展示的前端ActionResult类型
    /// </summary>
    public class PagedObjectResult : ActionResult
    {
        #region Point

        /// <summary>
        /// 总数据
        /// </summary>
        public object data { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// 每页行数
        /// </summary>
        public int pagesize { get; set; }

        #endregion

        /// <summary>
        /// PagedObjectResult的构造器
        /// </summary>
        /// <param name="value">主数据</param>
        /// <param name="totalValue">总页数</param>
        /// <param name="pageValue">当前页数</param>
        /// <param name="pagesizeValue">每页行数</param>
        public PagedObjectResult(object value, int totalValue, int pageValue = 1, int pagesizeValue = 10)
        {
            // total is an int here; PagedLongTotalObjectResult below is the same shape with a long
            // total for counts beyond the int range.
            this.data = value;
            this.total = totalValue;
            // Leaving the paging arguments out gives page 1 and 10 rows per page; nothing checks
            // the values.
            this.page = pageValue;
            this.pagesize = pagesizeValue;
        }
    }

    /// <summary>
    /// 分页展示的前端ActionResult类型
    /// </summary>
    public class PagedLongTotalObjectResult : ActionResult
    {
        #region Point

        /// <summary>
        /// 总数据
        /// </summary>
        public object data { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public long total { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// 每页行数
        /// </summary>
        public int pagesize { get; set; }

        #endregion

        /// <summary>
        /// PagedLongTotalObjectResult的构造器
        /// </summary>
        /// <param name="value">主数据</param>
        /// <param name="totalValue">总页数</param>
        /// <param name="pageValue">当前页数</param>
        /// <param name="pagesizeValue">每页行数</param>
        public PagedLongTotalObjectResult(object value, long totalValue, int pageValue = 1, int pagesizeValue = 10)
        {
            // Same as PagedObjectResult except that total is a long.
            this.data = value;
            this.total = totalValue;
            this.page = pageValue;
            this.pagesize = pagesizeValue;
        }
    }
}
