/*
 * States of a stock-count sheet from 1 to 6: waiting for review, approved, counting, finished,
 * cancelled and review failed.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 盘点表状态
    /// </summary>
    public enum CheckStatu
    {
        [Description("待审核")]
        Waitting = 1,
        [Description("审核通过")]
        Checked = 2,
        [Description("盘点中")]
        Checking = 3,
        [Description("盘点完成")]
        Finish = 4,
        [Description("取消")]
        Canceled= 5,
        [Description("审核未通过")]
        Failed=6,
    }
}
