/*
 * Dropdown choice between product (1) and material (2).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ComboxItem
    {
        [Description("产品")]
        Product = 1,

        [Description("物料")]
        Material = 2,
    }
}
