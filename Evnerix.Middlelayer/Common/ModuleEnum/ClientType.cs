/*
 * Identifies the client system: Lamp is 1 and TlmStorage is 2, each with a Chinese display name.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ClientType
    {
        [Description("恒远刀具报警管理系统")]
        Lamp = 1,
        [Description("恒远线边柜管理系统")]
        TlmStorage = 2
    }
}
