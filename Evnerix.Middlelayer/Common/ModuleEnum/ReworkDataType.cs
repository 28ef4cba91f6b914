/*
 * Rework record kind: rework is 1, and scrap follows implicitly as 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ReworkDataType
    {
        [Description("返工")]
        Rework = 1,

        [Description("报废")]
        Waste
    }
}
