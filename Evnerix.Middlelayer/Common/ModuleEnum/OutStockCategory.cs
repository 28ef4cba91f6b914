using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 出库单类型
    /// </summary>
    public enum OutStockCategory
    {
        /// <summary>
        /// 采购提货出库
        /// </summary>
        [Description("采购提货出库")]
        Procurement= 1,

        /// <summary>
        /// 销售提货出库
        /// </summary>
        [Description("销售提货出库")]
        Sales ,
        /// <summary>
        /// 应急维修领用出库
        /// </summary>
        [Description("应急维修领用出库")]
        Emergency ,
        /// <summary>
        /// 借贷出库
        /// </summary>
        [Description("借贷出库")]
        Loan ,

        /// <summary>
        /// 借入还出
        /// </summary>
        [Description("借入还出")]
        Borrow ,

        /// <summary>
        /// 对账出库
        /// </summary>
        [Description("对账出库")]
        Reconciliation ,

        /// <summary>
        /// 计划维护领用出库
        /// </summary>
        [Description("计划维护领用出库")]
        PlanRepair = 7
    }
}
