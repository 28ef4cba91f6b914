using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// One row of a cycle time sheet, keyed by program number, product and operation. Every column
    /// is a string, including the cycle times, daily output, yield factor, operation order and the
    /// start and end times, so sorting by RouteNumber sorts as text: "10" comes before "9". This
    /// shape has no No column.
    /// </summary>
    public class BeatSetList : ImportBase
    {

        /// <summary>
        /// 加工程序号
        /// </summary>
        [ExcelColumn("加工程序号")]
        public string ProgramNo { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        [ExcelColumn("产品名称")]
        public string ProductName { get; set; }
        /// <summary>
        /// 产品图纸号
        /// </summary>
        [ExcelColumn("产品图纸号")]
        public string ProductDrawingCode { get; set; }
        /// <summary>
        /// 工序名称
        /// </summary>
        [ExcelColumn("工序名称")]
        public string RouteName { get; set; }
        /// <summary>
        /// 标准节拍
        /// </summary>
        [ExcelColumn("标准节拍")]
        public string CycleTime { get; set; }
        /// <summary>
        /// 上下料节拍
        /// </summary>
        [ExcelColumn("上下料节拍")]
        public string UpDownBesat { get; set; }
        /// <summary>
        /// 日标准产量
        /// </summary>
        [ExcelColumn("日标准产量")]
        public string OutPut { get; set; }
        /// <summary>
        /// 换型时间
        /// </summary>
        [ExcelColumn("换型时间")]
        public string ChangeModelTime { get; set; }
        /// <summary>
        /// 产量系数
        /// </summary>
        [ExcelColumn("产量系数")]
        public string YieldRate { get; set; }
        /// <summary>
        /// 工序顺序
        /// </summary>
        [ExcelColumn("工序顺序")]
        public string RouteNumber { get; set; }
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
    }
}
