/*
 * Plan execution mode: AM is self-run (1) and PM is manual (2).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PlanModeType
    {
        [Description("自主执行")]
        AM = 1,

        [Description("手动执行")]
        PM = 2
    }
}
