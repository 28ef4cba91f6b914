/*
 * Describes one rework or scrap reason row: a type code, category name and reason text.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
using System;
namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportReworkReason:ImportBase
    {
        [ExcelColumn("序号"),DonnetValidate, DonnetCreate]
        public int No { get; set; }
        /// <summary>
        /// The header gives the codes for Type: 1 is rework and 2 is scrap. The value is read into
        /// an int.
        /// </summary>
        [ExcelColumn("1:返工 2:报废*")]
        public int Type { get; set; }
        [ExcelColumn("类别名称*")]
        public string Name { get; set; }
        [ExcelColumn("原因*")]
        public string Reason { get; set; }
    }
}
