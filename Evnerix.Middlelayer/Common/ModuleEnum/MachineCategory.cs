/*
 * Machine class: NC devices are 1 and non-NC devices are 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum MachineCategory
    {
        [Description("NC设备")]
        NC = 1,
        [Description("非NC设备")]
        NNC = 2

    }
}
