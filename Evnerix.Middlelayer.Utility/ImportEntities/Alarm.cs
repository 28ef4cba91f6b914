/*
 * Holds one row of a parameter-abnormality alarm sheet, with each property tagged by ExcelColumn
 * with its header text and the sequence number No also marked with DonnetValidate.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Start time, end time and duration are kept as raw strings, so this type itself does no date
    /// parsing or range checking.
    /// </summary>
    public class Alarm : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        public int No { get; set; }

        /// <summary>
        /// 设备位置
        /// </summary>
        [ExcelColumn("设备位置")]
        public string stas { get; set; }

        /// <summary>
        /// 参数异常分类
        /// </summary>
        [ExcelColumn("参数异常类型")]
        public string exception_type { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [ExcelColumn("开始时间")]
        public string start_time { get; set; }


        /// <summary>
        /// 结束时间
        /// </summary>
        [ExcelColumn("结束时间")]
        public string end_time { get; set; }


        /// <summary>
        /// 持续时间
        /// </summary>
        [ExcelColumn("持续时长")]
        public string time_span { get; set; }
    }
}
