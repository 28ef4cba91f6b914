/*
 * Approval states for order reports. Waiting is 0, so a default enum value reads as waiting.
 * NonApproval (3, not approved) is kept separate from Deny (2).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum OrderReportApprovalStatus
    {
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
        WaitingForApproval = 0,
        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        Pass = 1,
        /// <summary>
        /// 审核不通过
        /// </summary>
        [Description("审核不通过")]
        Deny = 2,
        [Description("未审批")]
        NonApproval = 3
    }
}
