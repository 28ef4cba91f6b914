/*
 * Work order states count up implicitly from UnIssue = 1: not scheduled 2, dispatched 3, producing
 * 4, finished 5, stopped 6, overdue 7, debugging 8 and suspended 9. Inserting a member shifts
 * every later number.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 生产计划工单状态
    /// </summary>
    public enum PlanDispatch
    {
        [Description("未下发")]
        UnIssue = 1,

        [Description("未排产")]
        UnPlan,

        [Description("已派工")]
        HasPlan,

        [Description("生产中")]
        Producing,

        [Description("已完工")]
        Finished,

        [Description("已终止")]
        Stop,

        [Description("逾期")]
        Overdue,

        [Description("调机中")]
        Debugging,

        [Description("暂停中")]
        Suspend,
    }
}
