/*
 * Tells a box (1) from an item inside a box (2) and from a temporary shipment without packing (3).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum Box_Status
    {
        [Description("箱子")]
        parent = 1,
        [Description("箱子物件")]
        child = 2,
        [Description("临时出货")]
        outNotpacking = 3,
    }
}
