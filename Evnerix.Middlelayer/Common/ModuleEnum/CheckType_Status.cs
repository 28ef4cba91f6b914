/*
 * How a check item is filled in: O is a tick (1) and V is a value (2).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum CheckType_Status
    {
        [Description("打钩")]
        O = 1,

        [Description("填值")]
        V =2,
    }
}
