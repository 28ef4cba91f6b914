/*
 * Holds one KPI actual-value row (department, KPI item and actual value), and all three columns
 * carry an EmptyValidate key.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportKpiTaskAct : ImportBase
    {
        [ExcelColumn("部门")]
        [EmptyValidate("SectionIsEmpty")]
        public string Department { get; set; }

        [ExcelColumn("KPI指标")]
        [EmptyValidate("KpiItemIsEmpty")]
        public string Item { get; set; }

        [ExcelColumn("实际值")]
        [EmptyValidate("ActValIsEmpty")]
        public double ActVal { get; set; }
    }
}
