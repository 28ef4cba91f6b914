using System;
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// One row of a basket template sheet. Type and TypeDesc are separate columns, one holding the
    /// numeric type ID and one its text, and both must be kept in step by whoever fills the sheet.
    /// Length, Wide and Hight are strings even though their headers give centimetres, so the unit
    /// is never checked here.
    /// </summary>
    public class BasketTemplate : ImportBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        [DonnetCreate]
        public int No { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [ExcelColumn("框名称")]
        public string Name { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        [ExcelColumn("框号码")]
        public string Number { get; set; }
        /// <summary>
        /// 料号
        /// </summary>
        [ExcelColumn("料号")]
        public string Material { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        [ExcelColumn("框类型ID")]
        public int Type { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [ExcelColumn("框类型")]
        public string TypeDesc { get; set; }

        /// <summary>
        /// 用途
        /// </summary>
        [ExcelColumn("用途")]
        public string Uses { get; set; }

        /// <summary>
        /// 长
        /// </summary>
        [ExcelColumn("长(cm)")]
        public string Length { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        [ExcelColumn("宽(cm)")]
        public string Wide { get; set; }
        /// <summary>
        /// 高
        /// </summary>
        [ExcelColumn("高(cm)")]
        public string Hight { get; set; }


    }
}
