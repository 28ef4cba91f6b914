/*
 * Describes one product warehouse-entry row: product code, channel, entry date and quantity.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
using System;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportProductWarehouse:ImportBase
    {
        [ExcelColumn("序号"), DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("产品编号*")]
        public string ProductCode { get; set; }
        [ExcelColumn("通道*")]
        public string Section { get; set; }
        [ExcelColumn("入库日期*")]
        public string CreateDate { get; set; }
        [ExcelColumn("入库数量*")]
        public int Qty { get; set; }
        /// <summary>
        /// User and Operate carry DonnetCreate as well as No. Operate is a DateTime, while the
        /// entry date above stays a string.
        /// </summary>
        [ExcelColumn("操作人"), DonnetCreate]
        public string User { get; set; }
        [ExcelColumn("操作时间"), DonnetCreate]
        public DateTime Operate { get; set; }
    }
}
