/*
 * The only machine change kind, 1, is replacing a loading.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum MachineChange_Status
    {
        [Description("更换上料")]
        Change = 1,
    }
}
