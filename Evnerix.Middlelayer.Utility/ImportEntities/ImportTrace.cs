/*
 * Describes one trace row: product code, channel, QR code, result, operator and time. Apart from
 * the sequence number, every field is a string, including the time.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportTrace : ImportBase
    {
        [ExcelColumn("序号")]
        public int No { get; set; }
        [ExcelColumn("产品编号")]
        public string ProductCode { get; set; }
        [ExcelColumn("通道")]
        public string SectionDesc { get; set; }
        [ExcelColumn("二维码")]
        public string Sn { get; set; }
        [ExcelColumn("结果")]
        public string Result { get; set; }
        [ExcelColumn("操作人")]
        public string User { get; set; }
        [ExcelColumn("时间")]
        public string Date { get; set; }
    }
}
