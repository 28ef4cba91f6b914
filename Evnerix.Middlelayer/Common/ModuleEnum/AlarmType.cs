/*
 * Alarm output channels with Chinese descriptions. Lamp is 0, so an unset AlarmType reads as Lamp.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum AlarmType
    {
        [Description("三色灯")]
        Lamp = 0,   
        [Description("报警记录弹出")]
        AlarmDialog = 1,
        [Description("PMC停机控制")]
        PMC = 2,
        [Description("PMC停机方式")]
        ShutDownType = 3
    }

}
