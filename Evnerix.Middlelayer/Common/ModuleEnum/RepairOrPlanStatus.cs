using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// Starts at 1; zero is undefined.
    /// </summary>
    public enum RepairOrPlanStatus
    {
        /// <summary>
        /// 应急维修
        /// </summary>
        [Description("应急维修")]
        Repair = 1,
        /// <summary>
        /// 计划维护
        /// </summary>
        [Description("计划维护")]
        Plan = 2,
        /// <summary>
        /// 安灯
        /// </summary>
        [Description("安灯")]
        Andon = 3
    }
}
