/*
 * Inspection kinds numbered implicitly from FirstCheck = 1: random 2, last 3, part check 4, first
 * piece 5, SPC 6 and other 7.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum CheckType
    {
        [Description("首检")]
        FirstCheck = 1,

        [Description("抽检")]
        RandomCheck,

        [Description("末检")]
        LastCheck,

        [Description("二级件校对")]
        PartsCheck,

        [Description("首件")]
        FirstPartCheck,

        [Description("SPC检查")]
        SPCCheck,

        [Description("其他")]
        Other,
    }
}
