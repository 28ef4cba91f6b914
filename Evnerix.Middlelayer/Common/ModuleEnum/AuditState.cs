/*
 * Audit state: 1 is waiting, 2 is reviewed and 3 is failed. An unset value is 0, which names none
 * of them.
 */
using System.ComponentModel;
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 审核状态
    /// </summary>
    public enum AuditState
    {
        [Description("待审核")]
        WaitState = 1,
        [Description("已审核")]
        Reviewed = 2,
        [Description("审核未通过")]
        AuditFailed = 3
    }
}
