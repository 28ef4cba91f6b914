using System.ComponentModel;

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    /// <summary>
    /// Description texts hold display labels, and some are comma-separated lists, such as the four
    /// series names for OeeDetail. None is 0 and has no description.
    /// </summary>
    public enum EchartCategory
    {
        None = 0,
        /// <summary>
        /// OEE
        /// </summary>
        [Description("OEE")]
        Oee = 1,

        /// <summary>
        /// OEE明细
        /// </summary>
        [Description("OEE,OEE1,OEE2,OEE3")]
        OeeDetail = 2,

        /// <summary>
        /// 切片堆积百分比柱状图 SlicePercentColumnStacked
        /// </summary>
        [Description("切片百分比堆积柱状图")]
        SlicePercentColumnStacked = 3,

        /// <summary>
        /// 效率分析统计
        /// </summary>
        [Description("效率分析统计")]
        EfficiencyAnalysis = 4
    }
}
