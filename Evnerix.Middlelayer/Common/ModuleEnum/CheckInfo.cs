/*
 * Check outcome: OK is 1, and NOK follows implicitly as 2.
 */
using System.ComponentModel;
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum CheckInfo
    {
        [Description("通过")]
        OK = 1,
        [Description("不通过")]
        NOK
    }
}
