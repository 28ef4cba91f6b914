/*
 * Lists Andon states, each with Chinese display text in a Description attribute. One enum holds
 * two sets of members: the first runs from Normal to MessagePush, and the TPM set runs from Void
 * to Cancel.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum AndonState
    {
        [Description("正常")]
        Normal = 0,
        [Description("异常")]
        Abnormal = 1,
        [Description("未处理")]
        WaitHandle = 2,
        [Description("已签到")]
        Handling = 3,
        [Description("未确认")]
        Complete = 4,
        [Description("已确认")]
        Approve=5,
        [Description("复线")]
        Recovery = 6,
        [Description("让步复线")]
        Com_Approve=7,
        [Description("拒绝复线")]
        CanNotRecovery=8,
        [Description("异常关闭")]
        CancleAbnormal=9997,
        [Description("安灯关闭")]
        CancleAndon = 9998,
        [Description("推送状态")]
        MessagePush = 9999,
        // TPM安灯流程的状态：作废为0，计划安灯先待触发，触发后依次为未处理、已签到、未确认，
        // 回退(复线)后进入审批；驳回重新打开；Cancel及以后不计时。
        [Description("作废")]
        Void = 0,
        /// <summary>
        /// The TPM members reuse the numbers 0, 1, 2, 3, 6, 8 and 9997 from the first set. Casting
        /// an int back to AndonState, or reading its name or description, cannot separate pairs
        /// such as Pending and Abnormal, which are both 1.
        /// </summary>
        [Description("待触发")]
        Pending = 1,
        [Description("已触发")]
        Created = 2,
        [Description("已接单")]
        Accepted = 3,
        [Description("已复线")]
        Backtrack = 6,
        [Description("驳回")]
        Overruled = 8,
        [Description("不计OEE")]
        UnCaleOee = 9,
        [Description("取消复线")]
        Cancelbacktrack = 10,
        [Description("已解除")]
        Removed = 11,
        [Description("无结果结束")]
        EndNull = 12,
        [Description("取消")]
        Cancel = 9997,
    }
}
