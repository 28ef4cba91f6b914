using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 调拨状态
    /// </summary>
    public enum AlloactionStatu
    {
        /// <summary>
        /// 待审核
        /// </summary>
        [Description("待审核")]
       Waitting=1,
        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        Checked =2,
        /// <summary>
        /// 申请通过，已经生成调拨记录后更新
        /// </summary>
        [Description("待调拨")]
        Alloaction = 3,
         /// <summary>
         /// 调拨记录已经取物后更新
         /// </summary>
        [Description("调拨中")]
        Alloactioning = 4,
        /// <summary>
        /// 调拨记录已放下后更新
        /// </summary>
        [Description("待接收")]
        WaittingReceiving = 5,
        /// <summary>
        /// 接收记录取物后更新
        /// </summary>
        [Description("接收中")]
        Receiving = 6,
        /// <summary>
        /// Final step after Receiving at 6. The values follow the transfer's steps up to this
        /// point.
        /// </summary>
        [Description("调拨完成")]
        Finish = 7,

        /// <summary>
        /// 8 and 9 are end states that leave the sequence, so "greater than 6" does not mean the
        /// transfer completed.
        /// </summary>
        [Description("取消")]
        Canceled = 8,

        /// <summary>
        /// Rejection at review, reached from Waitting at 1, although its value is the highest.
        /// </summary>
        [Description("审核未通过")]
        Failed = 9
    }
}
