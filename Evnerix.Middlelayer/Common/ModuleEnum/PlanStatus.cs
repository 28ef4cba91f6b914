/*
 * Plan timeliness: normal is 1, not executed 2 and overdue 3; the unnamed region wraps all
 * members.
 */
using System.ComponentModel;
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 生产计划
    /// </summary>
    public enum PlanStatus
    {
        #region

        [Description("正常")]
        Normal = 1,

        [Description("未执行")]
        UnExecuted = 2,

        [Description("逾期")]
        Overdue = 3,

        #endregion
    }
}
