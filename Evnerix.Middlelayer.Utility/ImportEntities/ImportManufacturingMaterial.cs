/*
 * Describes one material-per-station row linking a line level, station, product name and code to a
 * part number and quantity.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportManufacturingMaterial:ImportBase
    {
        /// <summary>
        /// No is the only property marked DonnetValidate and DonnetCreate. The trailing asterisk in
        /// the other headers is part of each header string.
        /// </summary>
        [ExcelColumn("序号"), DonnetValidate, DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("通道层级*")]
        public string Line { get; set; }
        [ExcelColumn("通道工位*")]
        public string Section { get; set; }
        [ExcelColumn("产品名称*")]
        public string Product { get; set; }
        [ExcelColumn("产品编号*")]
        public string ProductCode { get; set; }
        [ExcelColumn("物料编号(pn)*")]
        public string Material { get; set; }
        [ExcelColumn("数量*")]
        public int Qty { get; set; }
    }
}
