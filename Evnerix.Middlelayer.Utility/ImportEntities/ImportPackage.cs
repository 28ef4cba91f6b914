/*
 * Describes one packing row: box number, product code, part number, count, weight, supplier,
 * production date and batch, sender and receiver names in Chinese and English, and a box-reopened
 * flag. No column carries a Donnet or EmptyValidate attribute.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportPackage : ImportBase
    {
        [ExcelColumn("序号")]
        public int No { get; set; }
        [ExcelColumn("箱号")]
        public string BoxId { get; set; }
        [ExcelColumn("产品编号")]
        public string ProductCode { get; set; }
        [ExcelColumn("零件号")]
        public string Pn { get; set; }
        [ExcelColumn("数量")]
        public int Count { get; set; }
        [ExcelColumn("重量")]
        public double Weight { get; set; }
        [ExcelColumn("供应商")]
        public string Suppler { get; set; }
        /// <summary>
        /// The production date is held as text. The property names Suppler and ReciveCh/ReciveEn
        /// are spelled as they stand.
        /// </summary>
        [ExcelColumn("生产日期")]
        public string Busidate { get; set; }
        [ExcelColumn("生产批次")]
        public string Batch { get; set; }
        [ExcelColumn("发货人中文名")]
        public string SendCh { get; set; }
        [ExcelColumn("发货人英文名")]
        public string SendEn { get; set; }
        [ExcelColumn("收货人中文名")]
        public string ReciveCh { get; set; }
        [ExcelColumn("收货人英文名")]
        public string ReciveEn { get; set; }
        [ExcelColumn("是否翻箱")]
        public string IsOpen { get; set; }
    }
}
