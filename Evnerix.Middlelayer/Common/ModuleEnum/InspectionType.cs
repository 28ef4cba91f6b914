/*
 * Inspection source: submitted inspection is 1, and manual collection follows implicitly as 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum InspectionType
    {
        [Description("送检检验")]
        SendTest = 1,

        [Description("人工检验")]
        ManualCollection,
    }
}
