/*
 * Execution date range: always (shown as one year) is 1, a custom range is 2 and by number of runs
 * is 3.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum DateRangStatus
    {
        [Description("一直执行(1年)")]
        Always = 1,

        [Description("自定义执行日期范围")]
        Custom = 2,

        [Description("按次数执行")]
        Number = 3,

    }
}
