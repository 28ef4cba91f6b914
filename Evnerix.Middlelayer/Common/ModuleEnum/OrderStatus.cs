/*
 * Purchase order progress: not submitted is 1, purchasing 2 and completed 3.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum OrderStatus
    {
        [Description("未提交")]
        NotSubmitted = 1,
        [Description("采购中")]
        Purchasing = 2,
        [Description("已完成")]
        Completed = 3
    }
}
