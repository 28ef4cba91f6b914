/*
 * Purchase urgency: normal is 1 and urgent is 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum OrderType
    {
        [Description("普通采购")]
        Normal = 1,
        [Description("紧急采购")]
        Urgent = 2
    }
}
