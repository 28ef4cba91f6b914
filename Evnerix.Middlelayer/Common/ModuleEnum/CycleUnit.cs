/*
 * Cycle unit codes 1 to 3 for hour, day and month; 0 names no unit.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 周期单位
    /// </summary>
    public enum CycleUnit
    {
        [Description("小时")]
        Hour = 1,
        [Description("天")]
        Day = 2,
        [Description("月")]
        Mounth = 3
    }
}
