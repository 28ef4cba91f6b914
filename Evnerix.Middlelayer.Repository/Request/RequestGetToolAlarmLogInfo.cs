using System;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 根据条件获取延时的刀具报警日志的请求实体
    /// </summary>
    public class RequestGetToolAlarmLogInfo
    {
        /// <summary>
        /// 分区Id
        /// </summary>
        [Required(ErrorMessage = "EmailIsEmpty")]
        public int sectionid { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// 页数容量
        /// </summary>
        public int pagesize { get; set; }

        /// <summary>
        /// 起止时间
        /// </summary>
        [Required(ErrorMessage = "TimeSpanNotNull")]
        public string time_span { get; set; }

        /// <summary>
        /// 等级:1-低，2-中，3-高
        /// </summary>
        public int alarm_grade { get; set; }
    }

    /// <summary>
    /// Takes begin and end as DateTime values, where RequestGetToolAlarmLogInfo takes a time_span
    /// string.
    /// </summary>
    public class RequestToolAlarmLogInfo
    {
        /// <summary>
        /// 分区Id
        /// </summary>
        [Required(ErrorMessage = "EmailIsEmpty")]
        public int sectionid { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [Required(ErrorMessage = "TimeSpanNotNull")]
        public DateTime begin { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime end { get; set; }
    }
}
