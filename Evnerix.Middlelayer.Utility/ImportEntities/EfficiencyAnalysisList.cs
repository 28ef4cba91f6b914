/*
 * Maps a device column and its time-availability rate to one import row.
 */
using Evnerix.Middlelayer.Utility.ExcelImport;

namespace Evnerix.Middlelayer.Utility.ImportEntities
{
    /// <summary>
    /// Productivity is a double, unlike the string-typed columns around it.
    /// </summary>
    public class EfficiencyAnalysisList : ImportBase
    {
        /// <summary>
        /// 设备
        /// </summary>
        [ExcelColumn("设备")]
        public string Title { get; set; }

        /// <summary>
        /// 时间稼动率
        /// </summary>
        [ExcelColumn("时间稼动率")]
        public double Productivity { get; set; }
    }
}
