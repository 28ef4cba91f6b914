/*
 * Extends the cell row with the station's order inside the cell, line level and station.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;
using System;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class ImportWorkCellStation:ImportBase
    {
        /// <summary>
        /// No carries DonnetValidate and DonnetCreate, unlike the plain cell row.
        /// </summary>
        [ExcelColumn("序号"), DonnetValidate,DonnetCreate]
        public int No { get; set; }
        [ExcelColumn("生产单元*")]
        public string Cell { get; set; }
        [ExcelColumn("下一生产单元")]
        public string NextCell { get; set; }
        /// <summary>
        /// Only the cell, index, line and section headers carry the asterisk. The next-cell column
        /// has none.
        /// </summary>
        [ExcelColumn("单元内顺序*")]
        public int Index { get; set; }
        [ExcelColumn("通道层级*")]
        public string Line { get; set; }
        [ExcelColumn("通道工位*")]
        public string Section { get; set; }
    }
}
