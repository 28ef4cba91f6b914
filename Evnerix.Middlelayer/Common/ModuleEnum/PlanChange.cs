/*
 * Which plan field a change touches, 1 to 4: order number, order quantity, work order quantity or
 * delivery date.
 */
using System.ComponentModel;
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PlanChange
    {
        [Description("订单号")]
        OrderNumber = 1,

        [Description("订单数量")]
        Quantity = 2,

        [Description("工单数量")]
        InstallCount = 3,

        [Description("交货期")]
        DeliveryTime = 4,
    }
}
