/*
 * Tells whether an app message is pushed and saved (1) or only saved without a push (2).
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum AppPushType
    {
        [Description("推送并保存消息")]
        PushAndSave = 1,

        [Description("只保存消息不推送")]
        SaveNotPush = 2
    }
}
