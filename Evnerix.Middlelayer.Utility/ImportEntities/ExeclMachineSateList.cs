using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// One machine state interval. Start, end and the duration in seconds are all strings, so
    /// nothing here checks that end minus start matches the duration: a start of 08:00:00 and end
    /// of 08:01:30 should give 90. The parent and child work mode are separate columns.
    /// </summary>
    public class ExeclMachineSateList : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        [DonnetCreate]
        public int No { get; set; }

        /// <summary>
        /// 设备位置
        /// </summary>
        [ExcelColumn("设备位置")]
        public string sectionID { get; set; }

        /// <summary>
        /// 运行状态
        /// </summary>
        [ExcelColumn("运行状态")]
        public string machine_status { get; set; }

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
        [ExcelColumn("持续时间(秒)")]
        public string time_span { get; set; }

        /// <summary>
        /// 父级工作模式
        /// </summary>
        [ExcelColumn("父级工作模式")]
        public string workModeParnetName { get; set; }

        /// <summary>
        /// 子级工作模式
        /// </summary>
        [ExcelColumn("子级工作模式")]
        public string info { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [ExcelColumn("备注")]
        public string remarks { get; set; }

        /// <summary>
        /// 填写人员
        /// </summary>
        [ExcelColumn("填写人员")]
        public string user { get; set; }
    }
}
