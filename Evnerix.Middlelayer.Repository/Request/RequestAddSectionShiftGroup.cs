using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Assigns shifts to a section and its groups. sectionid and departid are strings, and departid
    /// may carry several ids in one string.
    /// </summary>
    public class RequestAddSectionShiftGroup
    {
        /// <summary>
        /// 工段ID
        /// </summary>
        public string sectionid { get; set; }
        /// <summary>
        /// 班组Ids
        /// </summary>
        public string departid { get; set; }
        /// <summary>
        /// 班次
        /// </summary>
        public IEnumerable<RequestTimeRange> shifts { get; set; }
    }
    /// <summary>
    /// 班次实体类
    /// </summary>
    public class RequestTimeRange
    {
        /// <summary>
        /// 班次开始时间
        /// </summary>
        public string starttime { get; set; }
        /// <summary>
        /// 班次结束时间
        /// </summary>
        public string endtime { get; set; }
        /// <summary>
        /// 选中班次
        /// </summary>
        public IEnumerable<SelectedShift> sg { get; set; }
    }
    /// <summary>
    /// 以班次为基础
    /// </summary>
    public class SelectedShift
    {
        /// <summary>
        /// 产品组ID
        /// </summary>
        public int shiftid { get; set; }
        /// <summary>
        /// The selected values for this shift. This is null when omitted.
        /// </summary>
        public IEnumerable<int> selectval { get; set; }
    }
    /// <summary>
    /// Shift start and end as parsed DateTime values, so shift times can be compared. It is not
    /// bound from request JSON by any member here.
    /// </summary>
    public class TimeCompare
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
