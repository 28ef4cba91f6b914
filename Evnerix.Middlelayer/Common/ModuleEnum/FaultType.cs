/*
 * Kinds of fault entry: failure mode is 1, failure cause 2 and repair measure 3.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum FaultType
    {
        [Description("失效模式")]
        FailureMode = 1,

        [Description("失效原因")]
        FailureReason = 2,

        [Description("修复措施")]
        RepairMeasures = 3,
    }
}
