/*
 * Work order types 1 to 4: finished product, new product, debugging and rework; 0 names none.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 生产计划工单类型
    /// </summary>
    public enum PlanOrderType
    {
        [Description("成品")]
        HasProduct = 1,
        [Description("新品")]
        NewProduct = 2,
        [Description("调试")]
        Debugging = 3,
        [Description("返工")]
        Rework = 4
    }
}
