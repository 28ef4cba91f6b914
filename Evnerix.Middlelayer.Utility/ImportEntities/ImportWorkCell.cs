/*
 * Describes one production-cell row naming a cell and the cell that follows it, with No marked
 * DonnetCreate.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportWorkCell:ImportBase
    {
        [ExcelColumn("序号"), DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("生产单元*")]
        public string Cell { get; set; }
        [ExcelColumn("下一生产单元")]
        public string NextCell { get; set; }
    }
}
