/*
 * Basket change states: 2 is transfer in and 3 is the remainder; 0 and 1 have no member.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum BasketChange_Status
    {
        [Description("转入")]
        Change_In = 2,

        [Description("剩余")]
        Change_Res = 3,
    }
}
