/*
 * Mould events: going online is 1, offline 2, and the start (3) and end (4) of debugging.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum Moulds_Status
    {
        [Description("模具上线")]
        upload =1,

        [Description("模具下线")]
        down = 2,

        [Description("调试开始")]
        debugBegin = 3,

        [Description("调试结束")]
        debugEnd = 4,
    }
}
