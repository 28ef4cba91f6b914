/*
 * Open, which is 0, turns do-not-disturb on; Close, which is 1, turns it off.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum MuteStatus
    {
        [Description("免打扰")]
        Open = 0,

        [Description("关闭免打扰")]
        Close = 1,
    }
}
