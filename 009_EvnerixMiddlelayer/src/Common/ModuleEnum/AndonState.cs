using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// Values 0 to 8 are workflow states; 9997 to 9999 sit apart from that run, so a new workflow
    /// state fits below 9997.
    /// </summary>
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
    }
}
