/*
 * Returns work time slots in two views: a month view where each entry pairs a shift title with a
 * day, and a day view where each entry gives a shift title with start and end times.
 */
using Evnerix.Middlelayer.Repository.Request;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetMyWorkSliceTime
    {
        public List<MyWorkSliceTime> mouthtime { get; set; }
        public List<MyDayWorkTime> daytime { get; set; }
    }

    /// <summary>
    /// 制定月份的时段数据返回 
    /// </summary>
    public class MyWorkSliceTime
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string shifttitle { get; set; }
        /// <summary>
        /// Day of the slot, kept as text.
        /// </summary>
        public string daytime { get; set; }
    }

    /// <summary>
    /// 制定日期的时段数据返回 
    /// </summary>
    public class MyDayWorkTime
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string shifttitle { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string starttime { get; set; }

        /// <summary>
        /// End of the slot, kept as text like starttime.
        /// </summary>
        public string endtime { get; set; }
    }

}
