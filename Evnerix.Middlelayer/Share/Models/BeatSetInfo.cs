using System;

namespace Evnerix.Middlelayer.Share.Models
{
    /// <summary>
    /// Cycle-time settings for one process step on one machine, valid between start_time and
    /// end_time.
    /// </summary>
    public class BeatSetInfo
    {
        public int id { get; set; }

        /// <summary>
        /// 段Id
        /// </summary>
        public int section_id { get; set; }

        /// <summary>
        /// 工序
        /// </summary>
        public string process_number { get; set; }

        /// <summary>
        /// 路线
        /// </summary>
        public string route_number { get; set; } = "";

        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name { get; set; }

        /// <summary>
        /// 产品名称文本
        /// </summary>
        public string product_name_text { get; set; }

        /// <summary>
        /// 图号
        /// </summary>
        public string drawing_number { get; set; }

        /// <summary>
        /// 工序工时
        /// </summary>
        public int standard_besat { get; set; }

        /// <summary>
        /// 换型时间
        /// </summary>
        public int changemodeltime { get; set; }

        /// <summary>
        /// 每日标准节拍
        /// </summary>
        public int daily_standard_output { get; set; }

        /// <summary>
        /// 路线名称
        /// </summary>
        public string route_name { get; set; }

        /// <summary>
        /// 上下料时间
        /// </summary>
        public double updown_besat { get; set; }

        /// <summary>
        ///  良品率
        /// </summary>
        public int yieldrate { get; set; }

        public System.DateTime start_time { get; set; }

        public System.DateTime end_time { get; set; }

        public System.DateTime add_time { get; set; }

        /// <summary>
        /// Null means the record has never been edited.
        /// </summary>
        public Nullable<DateTime> edit_time { get; set; }
        /// <summary>
        /// 机床
        /// </summary>
        public int machineID { get; set; }
        /// <summary>
        /// 机床所属项目ID
        /// </summary>
        public int projectID { get; set; }

        /// <summary>
        /// The meaning of each value is defined by the code that uses it.
        /// </summary>
        public int status { get; set; }
    }
}
