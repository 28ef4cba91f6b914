/*
 * Data kind: counted values are 1 and measured values are 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum DataTypeStatus
    {
        [Description("计数")]
        NumType =1,

        [Description("计值")]
        ValType=2,
    }
}
