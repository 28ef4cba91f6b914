/*
 * Stock-count result: 0 is surplus and 1 is shortage; No, which is 2, carries no Description.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// 盘点结果状态
    /// </summary>
    public enum CheckedStatu
    {
        [Description("盘盈")]
        MORE=0,
        [Description("盘亏")]
        LESS=1,
        No=2
    }
}
