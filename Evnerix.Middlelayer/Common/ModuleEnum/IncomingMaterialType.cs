/*
 * Incoming material verdicts: qualified is 1, then implicitly rework 2, concession acceptance 3
 * and rejection 4. Rework's description marks it as deleted.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum IncomingMaterialType
    {
        [Description("合格")]
        Qalified = 1,

        [Description("返工-已删除")]
        Rework,

        [Description("让步接收")]
        ConcessionReception,

        [Description("拒收")]
        Rejection
    }
}
