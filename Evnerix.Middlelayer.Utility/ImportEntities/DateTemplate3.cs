/*
 * Holds one row of a day-by-day grid: the DonnetValidate-marked No, the equipment name in title,
 * and one string cell for each numbered day header from 1号 to 30号. Its layout equals DateTemplate2
 * plus a 30号 column, and DateTemplate4 adds 31号 after it.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Property productivityN always pairs with header N号, for example productivity30 with 30号.
    /// Cells are strings, so this type does no numeric check.
    /// </summary>
    public class DateTemplate3 : ImportBase
    {
        /// <summary>
        /// 必须字段
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        public int No { get; set; }

        /// <summary>
        /// 设备
        /// </summary>
        [ExcelColumn("设备")]
        public string title { get; set; }
        /// <summary>
        /// The first of 30 day columns, running from 1号 through 30号 with no gaps.
        /// </summary>
        [ExcelColumn("1号")]
        public string productivity1 { get; set; }
        [ExcelColumn("2号")]
        public string productivity2 { get; set; }
        [ExcelColumn("3号")]
        public string productivity3 { get; set; }
        [ExcelColumn("4号")]
        public string productivity4 { get; set; }
        [ExcelColumn("5号")]
        public string productivity5 { get; set; }
        [ExcelColumn("6号")]
        public string productivity6 { get; set; }
        [ExcelColumn("7号")]
        public string productivity7 { get; set; }
        [ExcelColumn("8号")]
        public string productivity8 { get; set; }
        [ExcelColumn("9号")]
        public string productivity9 { get; set; }
        [ExcelColumn("10号")]
        public string productivity10 { get; set; }
        [ExcelColumn("11号")]
        public string productivity11 { get; set; }
        [ExcelColumn("12号")]
        public string productivity12 { get; set; }
        [ExcelColumn("13号")]
        public string productivity13 { get; set; }
        [ExcelColumn("14号")]
        public string productivity14 { get; set; }
        [ExcelColumn("15号")]
        public string productivity15 { get; set; }
        [ExcelColumn("16号")]
        public string productivity16 { get; set; }
        [ExcelColumn("17号")]
        public string productivity17 { get; set; }
        [ExcelColumn("18号")]
        public string productivity18 { get; set; }
        [ExcelColumn("19号")]
        public string productivity19 { get; set; }
        [ExcelColumn("20号")]
        public string productivity20 { get; set; }
        [ExcelColumn("21号")]
        public string productivity21 { get; set; }
        [ExcelColumn("22号")]
        public string productivity22 { get; set; }
        [ExcelColumn("23号")]
        public string productivity23 { get; set; }
        [ExcelColumn("24号")]
        public string productivity24 { get; set; }
        [ExcelColumn("25号")]
        public string productivity25 { get; set; }
        [ExcelColumn("26号")]
        public string productivity26 { get; set; }
        [ExcelColumn("27号")]
        public string productivity27 { get; set; }
        [ExcelColumn("28号")]
        public string productivity28 { get; set; }
        [ExcelColumn("29号")]
        public string productivity29 { get; set; }
        /// <summary>
        /// The last column here. There is no 31号 property, which only DateTemplate4 declares.
        /// </summary>
        [ExcelColumn("30号")]
        public string productivity30 { get; set; }


    }
}
