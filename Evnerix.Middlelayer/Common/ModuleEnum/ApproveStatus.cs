/*
 * Approval states run from waiting (1) through passed (3) and not passed (4); no member has 0, the
 * enum default.
 */
using System.ComponentModel;
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ApproveStatus
    {
        [Description("未审核")]
        WaitAudit = 1,
        [Description("审核中")]
        Audit = 2,
        [Description("已通过")]
        Pass = 3,
        [Description("未通过")]
        NotPass = 4,
    }
}
