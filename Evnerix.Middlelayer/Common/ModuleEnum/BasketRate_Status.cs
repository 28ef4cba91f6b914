/*
 * Pass/fail flag for a basket rate check, where 0, the default, is fail.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum BasketRate_Status
    {
        [Description("不通过")]
        NotAllow = 0,

        [Description("通过")]
        Pass = 1,
    }
}
