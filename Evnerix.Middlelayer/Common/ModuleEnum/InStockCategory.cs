using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 入库单类型
    /// </summary>
    public enum InStockCategory
    {
        /// <summary>
        /// 采购入库
        /// </summary>
        [Description("采购入库")]
        Procurement = 1,

        /// <summary>
        /// 生产入库
        /// </summary>
        [Description("生产入库")]
        Sales = 2,

        /// <summary>
        /// 领用退回入库
        /// </summary>
        [Description("领用退回入库")]
        Emergency = 3,

        /// <summary>
        /// 借贷入库
        /// </summary>
        [Description("借贷入库")]
        Loan = 4,

        /// <summary>
        /// 借出还入
        /// </summary>
        [Description("借出还入")]
        Borrow = 5,

        /// <summary>
        /// 对账入库
        /// </summary>
        [Description("对账入库")]
        Reconciliation = 6,

        /// <summary>
        /// 返修入库
        /// </summary>
        [Description("返修入库")]
        PlanRepair = 7
    }
}
