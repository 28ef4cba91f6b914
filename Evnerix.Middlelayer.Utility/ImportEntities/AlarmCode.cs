using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// 报警代码
    /// </summary>
    public class AlarmCode : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        public int No { get; set; }

        /// <summary>
        /// 机台位置
        /// </summary>
        [ExcelColumn("设备位置")]
        public string machine_location { get; set; }

        /// <summary>
        /// 机台编号
        /// </summary>
        [ExcelColumn("设备编号")]
        public string machine_code { get; set; }

        /// <summary>
        /// 机台类型
        /// </summary>
        [ExcelColumn("设备类型")]
        public string machine_type { get; set; }

        /// <summary>
        /// 报警代码
        /// </summary>
        [ExcelColumn("报警代码")]
        public string fault_code { get; set; }

        /// <summary>
        /// 报警内容
        /// </summary>
        [ExcelColumn("报警内容")]
        public string error_msg { get; set; }

        /// <summary>
        /// 故障类型
        /// </summary>
        [ExcelColumn("故障类型")]
        public string fault_content { get; set; }

        /// <summary>
        /// 故障原因
        /// </summary>
        [ExcelColumn("故障原因")]
        public string fault_reason { get; set; }

        /// <summary>
        /// 解决办法
        /// </summary>
        [ExcelColumn("解决办法")]
        public string fault_solution { get; set; }
        /// <summary>
        /// 报警次数
        /// </summary>
        [ExcelColumn("报警次数")]
        public int alarm_times { get; set; }

        /// <summary>
        /// 是否故障报警
        /// </summary>
        [ExcelColumn("故障类报警")]
        public int isFault { get; set; }

        /// <summary>
        /// 标定日期
        /// </summary>
        [ExcelColumn("标定日期")]
        public string markTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [ExcelColumn("备注")]
        public string remark { get; set; }
    }
}
