/*
 * Two enums supply report push cycle and report template values, each member carrying a
 * Description text that EnumHelper.GetEnumDesc reads.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.FieldEnum
{
    /// <summary>
    /// 月报推送周期
    /// </summary>
    public enum MonthReportCycle
    {
        [Description("一次")]
        Once = 1
    }

    /// <summary>
    /// 报表模板
    /// </summary>
    public enum ReportTemplate
    {
        [Description("日报")]
        Daily = 1
    }
}
