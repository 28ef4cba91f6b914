/*
 * Describes one KPI definition row read from a spreadsheet, with each property tied to a Chinese
 * column header by ExcelColumn. The eight fields from department through colour also carry an
 * EmptyValidate key such as SectionIsEmpty.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportKpiItem : ImportBase
    {
        [ExcelColumn("部门")]
        [EmptyValidate("SectionIsEmpty")]
        public string Department { get; set; }
        [ExcelColumn("KPI指标")]
        [EmptyValidate("KpiItemIsEmpty")]
        public string Item { get; set; }
        /// <summary>
        /// The header text itself gives the codes for Cycle: year 1, quarter 2, month 3, week 4,
        /// day 5. The value is held as an int.
        /// </summary>
        [ExcelColumn("年:1季:2:月3:周4:日:5")]
        [EmptyValidate("CycleIsEmpty")]
        public int Cycle { get; set; }
        [ExcelColumn("目标值")]
        [EmptyValidate("TargetValIsEmpty")]
        public double TargetVal { get; set; }
        [ExcelColumn("单位")]
        [EmptyValidate("UnitIsEmpty")]
        public string Unit { get; set; }
        [ExcelColumn("判断逻辑")]
        [EmptyValidate("ConditionIsEmpty")]
        public string Condition { get; set; }
        [ExcelColumn("显示位置")]
        [EmptyValidate("PositionIsEmpty")]
        public int Position { get; set; }
        [ExcelColumn("颜色")]
        [EmptyValidate("ColorIsEmpty")]
        public string Color { get; set; }
        /// <summary>
        /// Enable and Creater are the only two columns here without an EmptyValidate key.
        /// </summary>
        [ExcelColumn("启用")]
        public int Enable { get; set; }
        [ExcelColumn("创建人")]
        public string Creater { get; set; }
    }
}
