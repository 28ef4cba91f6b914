/*
 * Describes one rework-analysis row of a statistic type (xData) and a statistic dimension (yData),
 * with No marked DonnetValidate and DonnetCreate.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public  class ImportReworkAnalysis:ImportBase
    {
        [ExcelColumn("序号"),DonnetValidate, DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("统计类型")]
        public string xData { get; set; }
        [ExcelColumn("统计维度")]
        public string yData { get; set; }
    }
}
