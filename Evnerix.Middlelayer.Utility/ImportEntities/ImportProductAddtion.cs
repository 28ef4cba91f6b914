/*
 * Describes one product added-value row: product code, channel and a numeric value, with No marked
 * DonnetCreate.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportProductAddtion:ImportBase
    {
        [ExcelColumn("序号"), DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("产品编号*")]
        public string ProductCode { get; set; }
        [ExcelColumn("通道*")]
        public string section { get; set; }
        [ExcelColumn("增值*")]
        public double Val { get; set; }
    }
}
