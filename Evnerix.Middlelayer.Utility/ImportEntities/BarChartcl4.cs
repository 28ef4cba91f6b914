/*
 * Holds one row of two chart series, alarm count and alarm duration, each plotted against a fault
 * category.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Abscissa and AbscissaTime carry the same fault-category header, while Ordinates takes the
    /// alarm-count header and OrdinatesTime the alarm-duration header, all as strings.
    /// </summary>
    public class BarChartcl4 : ImportBase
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
        [ExcelColumn("故障类别")]
        public string Abscissa { get; set; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        [ExcelColumn("报警次数")]
        public string Ordinates { get; set; }

        /// <summary>
        /// 横坐标
        /// </summary>
        [ExcelColumn("故障类别")]
        public string AbscissaTime { get; set; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        [ExcelColumn("报警时长")]
        public string OrdinatesTime { get; set; }
    }
}
