/*
 * Review state of a check: 1 is waiting, 2 is reviewed and 3 is rejected.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum CheckState
    {
        [Description("待审核")]
        Waiting = 1,

        [Description("已审核")]
        Checked = 2,

        [Description("被拒绝")]
        Reject = 3
    }
}
