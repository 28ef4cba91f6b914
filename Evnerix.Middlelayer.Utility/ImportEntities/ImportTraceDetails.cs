/*
 * Describes one trace detail row: for a QR code, an item, its type, its value and a time. All of
 * these are held as strings.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
using System;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportTraceDetails:ImportBase
    {
        [ExcelColumn("序号")]
        public int No { get; set; }
        [ExcelColumn("二维码")]
        public string Sn { get; set; }
        [ExcelColumn("项目")]
        public string Item { get; set; }
        [ExcelColumn("类型")]
        public string Type { get; set; }
        [ExcelColumn("值")]
        public string Value { get; set; }
        [ExcelColumn("时间")]
        public string Date { get; set; }
    }
}
