/*
 * Document states for cabinet receipts. WaitSettlement (pending settlement) takes 3 while
 * Settlement takes 2, so the numbers are labels and not a sequence.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum CabinetReceiveStatus
    {
        /// <summary>
        /// 单据已经删除
        /// </summary>
        [Description("关闭")]
        Closed = 0,

        /// <summary>
        /// 单据已经生成，但还没有结算完成
        /// </summary>
        [Description("未结算")]
        NoSettlement = 1,

        /// <summary>
        /// 已结算完
        /// </summary>
        [Description("结算")]
        Settlement = 2,
        [Description("待结算")]
        WaitSettlement = 3
    }
}
