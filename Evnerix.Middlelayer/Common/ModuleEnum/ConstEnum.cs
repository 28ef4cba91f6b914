/*
 * Fixed text constants for unlock values, read from each Description; UnlockPN and UnlockProductID
 * carry the same text.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ConstEnum
    {
        [Description("1001")]
        UnlockPSW = 0,
        [Description("1234567890")]
        UnlockSN =1,
        [Description("000000")]
        UnlockPN = 2,
        [Description("000000")]
        UnlockProductID = 3,
    }
}
