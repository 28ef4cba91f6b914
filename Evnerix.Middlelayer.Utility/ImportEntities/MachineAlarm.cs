/*
 * Holds one row of a machine alarm log: the DonnetValidate-marked No, the equipment location, the
 * alarm code and message, the fault type, cause and solution, and the alarm's start, end,
 * duration, current state and fault flag. Every field except No is a string.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// The duration header text here is 持续时间, while Alarm uses 持续时长, so the two types tag their
    /// duration fields with different header text.
    /// </summary>
    public class MachineAlarm : ImportBase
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
        public string MachineCode { get; set; }

        /// <summary>
        /// 报警代码
        /// </summary>
        [ExcelColumn("报警代码")]
        public string Code { get; set; }

        /// <summary>
        /// 报警内容
        /// </summary>
        [ExcelColumn("报警内容")]
        public string Message { get; set; }

        /// <summary>
        /// FaultContent takes the fault-type header, the same header text that AlarmCode uses for
        /// fault_content.
        /// </summary>
        [ExcelColumn("故障类型")]
        public string FaultContent { get; set; }

        /// <summary>
        /// 故障原因
        /// </summary>
        [ExcelColumn("故障原因")]
        public string FaultReason { get; set; }

        /// <summary>
        /// 解决办法
        /// </summary>
        [ExcelColumn("解决办法")]
        public string FaultSolution { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [ExcelColumn("开始时间")]
        public string StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [ExcelColumn("结束时间")]
        public string EndTime { get; set; }

        /// <summary>
        /// 持续时间
        /// </summary>
        [ExcelColumn("持续时间")]
        public string Duration { get; set; }

        /// <summary>
        /// Active takes the current-state header as free text. IsFault below is a string here,
        /// while AlarmCode reads the same fault-alarm header into an int.
        /// </summary>
        [ExcelColumn("当前状态")]
        public string Active { get; set; }

        /// <summary>
        /// 是否故障报警
        /// </summary>
        [ExcelColumn("故障类报警")]
        public string IsFault { get; set; }
    }
}
