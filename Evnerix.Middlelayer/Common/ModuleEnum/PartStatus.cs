/*
 * Assembly state: in progress is 1 and complete is 2.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PartStatus
    {
        [Description("正在装配")]
        InComplete = 1,

        [Description("装配完成")]
        Complete = 2,
    }
}
