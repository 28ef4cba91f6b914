using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// Values 1 to 6 follow the order of repair steps; Deleted is 7 and falls outside that order.
    /// Code comparing statuses by number would treat deleted as later than completed.
    /// </summary>
    public enum MachineRepairStatus
    {
        /// <summary>
        /// 待接单
        /// </summary>
        [Description("待接单")]
        WaitingForOrders = 1,
        /// <summary>
        /// 待签到
        /// </summary>
        [Description("待签到")]
        WaitingForCheckIn = 2,
        /// <summary>
        /// 待维修
        /// </summary>
        [Description("待维修")]
        WaitingForRepair = 3,
        /// <summary>
        /// 待复线
        /// </summary>
        [Description("待复线")]
        WaitingForRenew = 4,
        /// <summary>
        /// 待反馈
        /// </summary>
        [Description("待反馈")]
        WaitingForFeedback = 5,
        /// <summary>
        /// 已完成
        /// </summary>
        [Description("已完成")]
        Completed = 6,
        /// <summary>
        /// 删除
        /// </summary>
        [Description("删除")]
        Deleted = 7
    }
}
