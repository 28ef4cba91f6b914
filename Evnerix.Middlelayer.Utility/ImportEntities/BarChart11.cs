/*
 * Holds one bar-chart row: the DonnetValidate-marked No, a date label as the abscissa and the
 * parameter-abnormality duration in hours as the ordinate, both kept as strings.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    public class BarChart11 : ImportBase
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
        [ExcelColumn("日期")]
        public string Abscissa { get; set; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        [ExcelColumn("参数异常时长(小时)")]
        public string Ordinates { get; set; }
    }
}
