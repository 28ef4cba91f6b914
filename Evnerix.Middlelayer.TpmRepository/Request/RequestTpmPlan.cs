/*
 * Holds the request bodies for maintenance plans. These cover calendar queries by section or
 * machine, batch updates of calendar items by id and time, and level assignment for user groups.
 * They also cover a result report with paging, mode and export options, and a per-machine lookup
 * bounded by start and end time strings.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Evnerix.Middlelayer.Repository.Request;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    /// <summary>
    /// Derives from RequestPageBase. time is a string, and sectionid reads 0 when omitted.
    /// </summary>
    public class RequestPlanCalendar : RequestPageBase
    {
        public string time { get; set; }
        /// <summary>
        /// 工段ID
        /// </summary>
        public int sectionid { get; set; }
    }
    public class RequestPlanCalendarMachine : RequestPageBase
    {
        public string time { get; set; }

        /// <summary>
        /// 设备ID
        /// </summary>
        public int machine { get; set; }

        public int id { get; set; }
    }

    public class RequestUpdateCalendarItem
    {
        /// <summary>
        /// items is null when omitted, and each element pairs a time string with its id.
        /// </summary>
        public IEnumerable<UpdateCalendarItem> items { get; set; }
    }

    public class UpdateCalendarItem
    {
        public string time { get; set; }

        public int id { get; set; }
    }

    public class RequestPlanSetLevel
    {
        public int mode { get; set; }

        public IEnumerable<int> usergroup { get; set; }

        public int level { get; set; }
    }
    public class RequestPlanResult
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string start_time { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string end_time { get; set; }
        /// <summary>
        /// 工段ID
        /// </summary>
        public int sectionid { get; set; }

        /// <summary>
        /// page and pagesize have no initializer, so they are 0 unless sent. mode and toexcel spell
        /// out their 0 defaults.
        /// </summary>
        public int page { get; set; }

        public int pagesize { get; set; }

        /// <summary>
        /// 0 月，1 周，2日
        /// </summary>
        public int mode { get; set; } = 0;
        /// <summary>
        /// 是否导出excel
        /// </summary>
        public int toexcel { get; set; } = 0;

        /// <summary>
        /// 1  ABC
        /// </summary>
        public string severity_level { get; set; }

    }

    public class RequestGetlistPlanOneResultItem
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string start_time { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string end_time { get; set; }
    }
}
