/*
 * Main plan states have explicit numbers 0 to 3. Stop has no number, so it becomes 4. UnPlan is 0,
 * the default.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 生产计划主单状态
    /// </summary>
    public enum PlanProcess
    {
        [Description("未排产")]
        UnPlan = 0,

        [Description("已排产")]
        HasPlan = 1,

        [Description("生产中")]
        Producing = 2,

        [Description("已完工")]
        Finished = 3,

        [Description("已终止")]
        Stop
    }
}
