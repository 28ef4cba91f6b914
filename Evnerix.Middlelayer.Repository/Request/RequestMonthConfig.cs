using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 月报表配置入参
    /// </summary>
    public class RequestMonthConfig
    {
        /// <summary>
        /// 1班制2班制时间间隔
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// 选中的模板
        /// </summary>
        public List<RepTemplate> TemplateId { get; set; }
    }
}
