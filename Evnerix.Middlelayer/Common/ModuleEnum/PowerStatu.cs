/*
 * Yes/no flag shown as "no" for OFF (0) and "yes" for ON (1).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PowerStatu
    {
        [Description("否")]
        OFF = 0,

        [Description("是")]
        ON = 1
    }
}
