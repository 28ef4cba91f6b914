/*
 * Event outcome: success is 1 and failure is 2; 0 names neither.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum EventNo_Status
    {
        [Description("成功")]
        Success = 1,

        [Description("失败")]
        Fail = 2,
    }
}
