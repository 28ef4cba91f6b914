/*
 * Holds one row carrying two chart series side by side, next to the DonnetValidate-marked No.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Abscissa and Ordinates take the count headers, and AbscissaTime and OrdinatesTime take the
    /// duration headers, so each row has four distinct string columns.
    /// </summary>
    public class BarChartcl : ImportBase
    {
        /// <summary>
        /// 必须字段
        /// </summary>
        [ExcelColumn("序号")]
        [DonnetValidate]
        public int No { get; set; }

        /// <summary>
        /// 横坐标
        /// </summary>
        [ExcelColumn("横坐标次数")]
        public string Abscissa { get; set; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        [ExcelColumn("纵坐标次数")]
        public string Ordinates { get; set; }

        /// <summary>
        /// 横坐标
        /// </summary>
        [ExcelColumn("横坐标时长")]
        public string AbscissaTime { get; set; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        [ExcelColumn("纵坐标时长")]
        public string OrdinatesTime { get; set; }
    }
}
