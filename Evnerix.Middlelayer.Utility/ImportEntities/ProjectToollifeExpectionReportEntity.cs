/*
 * Holds one tool-life exception report row on ImportBase: date, tool changer and machine id are
 * int columns, and every other field, from blank batch and jig position through coolant readings,
 * defect location, sizes, tool batch, mold repair count and dynamic balance result, is text.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ProjectToollifeExpectionReportEntity : ImportBase
    {

        /// <summary>
        /// Datetime is an int column, not a DateTime, although its header is the date.
        /// </summary>
        [ExcelColumn("日期")]
        public int Datetime { get; set; }

        [ExcelColumn("换刀人")]
        public int Changer { get; set; }

        [ExcelColumn("毛坯批号")]
        public string BlankCode { get; set; }

        [ExcelColumn("夹具位置")]
        public string JigLocation { get; set; }

        [ExcelColumn("冷却液温度")]
        public string CoolantTemperature { get; set; }

        [ExcelColumn("缺陷位置")]
        public string DefectLocation { get; set; }

        /// <summary>
        /// Reason holds the possible cause, and TechnicalReason further down holds the technician's
        /// stated cause.
        /// </summary>
        [ExcelColumn("可能原因")]
        public string Reason { get; set; }

        [ExcelColumn("班次")]
        public string Shift { get; set; }

        [ExcelColumn("产品型号")]
        public string ProductModel { get; set; }

        [ExcelColumn("设备id")]
        public int MachineId { get; set; }

        [ExcelColumn("冷却液浓度")]
        public string CoolantConcentration { get; set; }

        [ExcelColumn("刀具号")]
        public string ToolNumber { get; set; }

        [ExcelColumn("刀具剩余寿命")]
        public string ToollifeRest { get; set; }

        /// <summary>
        /// Three size columns sit side by side: StandardSize for the standard size, ActualSize for
        /// the actual size and MeasuredSize for the measured size, each its own string.
        /// </summary>
        [ExcelColumn("标准尺寸")]
        public string StandardSize { get; set; }

        [ExcelColumn("其他问题")]
        public string OtherQuestion { get; set; }

        [ExcelColumn("生产批号")]
        public string ProductionBatchNumber { get; set; }

        [ExcelColumn("夹具塔号")]
        public string JigTower { get; set; }

        [ExcelColumn("冷却液压力")]
        public string CoolantPressure { get; set; }

        [ExcelColumn("刀位主轴编号")]
        public string ToolLocation { get; set; }

        /// <summary>
        /// DetectivePartsCount holds the defective part count as a string, and RepairMoldCount does
        /// the same for the mold repair count.
        /// </summary>
        [ExcelColumn("缺陷零件数")]
        public string DetectivePartsCount { get; set; }

        [ExcelColumn("实际尺寸")]
        public string ActualSize { get; set; }

        [ExcelColumn("刀具批次")]
        public string ToolBatchNumber { get; set; }

        [ExcelColumn("修模次数")]
        public string RepairMoldCount { get; set; }

        [ExcelColumn("动平衡结果")]
        public string DynamicBalanceResult { get; set; }

        [ExcelColumn("技术员原因")]
        public string TechnicalReason { get; set; }

        [ExcelColumn("实测尺寸")] 
        public string MeasuredSize { get; set; }
    }
}
