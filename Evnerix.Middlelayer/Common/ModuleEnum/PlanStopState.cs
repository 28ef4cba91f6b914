/*
 * Plan progress state: to be produced is 1 and producing is 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PlanStopState
    {
        [Description("待生产")]
        ToProduced = 1,

        [Description("生产中")]
        Producing = 2
    }
}
