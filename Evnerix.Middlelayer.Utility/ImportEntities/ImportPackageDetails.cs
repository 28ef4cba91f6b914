/*
 * Links a box number to the QR code of each workpiece packed in it, one row per workpiece.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportPackageDetails : ImportBase
    {
        [ExcelColumn("序号")]
        public int No { get; set; }
        [ExcelColumn("箱号")]
        public string BoxId { get; set; }
        [ExcelColumn("工件二维码")]
        public string SN { get; set; }
    }
}
