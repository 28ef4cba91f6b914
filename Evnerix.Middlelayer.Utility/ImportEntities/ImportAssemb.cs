using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Links a finished product code (SN) to a part code (SN2) with part name, channel level,
    /// operator and time. The time is a string.
    /// </summary>
    public class ImportAssemb : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary> 
        [ExcelColumn("序号")]
        public int No { get; set; }
        /// <summary>
        /// 成品二维码
        /// </summary>
        [ExcelColumn("成品二维码")]
        public string SN { get; set; }

        /// <summary>
        /// 工件二维码
        /// </summary>
        [ExcelColumn("工件二维码")]
        public string SN2 { get; set; }

        /// <summary>
        /// 零件名称
        /// </summary>
        [ExcelColumn("零件名称")]
        public string Name { get; set; }

        /// <summary>
        /// 通道层级
        /// </summary>
        [ExcelColumn("通道层级")]
        public string Section { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        [ExcelColumn("操作人")]
        public string User { get; set; }

        /// <summary>
        /// 时间
        /// </summary> 
        [ExcelColumn("时间")]
        public string Date { get; set; }
    }
}
