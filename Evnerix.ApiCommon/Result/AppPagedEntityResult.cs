using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace Evnerix.ApiCommon.Result
{
    /// <summary>
    /// 分页展示的前端ActionResult类型 for App
    /// 主键需要从Guid转为Base64型，所以对返回对象做一次适配。
    /// </summary>
    public class AppPagedEntityResult<T> : ActionResult
    {
        /// <summary>
        /// 总数据
        /// </summary>
        public IEnumerable<T> data { get; set; }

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

        /// <summary>
        /// AppPagedEntityResult的构造器
        /// </summary>
        /// <param name="value">主数据</param>
        /// <param name="totalValue">总页数</param>
        /// <param name="pageValue">当前页数</param>
        /// <param name="pagesizeValue">每页行数</param>
        public AppPagedEntityResult(IEnumerable<T> value, int totalValue, int pageValue = 1, int pagesizeValue = 10)
        {
            // The values are stored as given; nothing checks that page or pagesize are positive or
            // that total agrees with the data.
            this.data = value;
            this.total = totalValue;
            // Callers that leave out paging get page 1 with 10 rows per page.
            this.page = pageValue;
            this.pagesize = pagesizeValue;
        }
    }
}
