using Evnerix.Middlelayer.Utility.ExcelImport;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// One row of actual KPI results; department and item together name the indicator the value
    /// belongs to.
    /// </summary>
    public class ImportKpiTaskAct : ImportBase
    {
        [ExcelColumn("部门")]
        [EmptyValidate("Department")]
        public string Department { get; set; }

        [ExcelColumn("KPI指标")]
        [EmptyValidate("Item")]
        public string Item { get; set; }

        /// <summary>
        /// A required double, so the cell must hold a number.
        /// </summary>
        [ExcelColumn("实际值")]
        [EmptyValidate("ActVal")]
        public double ActVal { get; set; }
    }
}
