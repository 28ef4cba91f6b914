/*
 * Alarm grades with Chinese descriptions. Every value is explicit, so the declaration order, which
 * places Test and AutoChangeTool before Alarm, does not change any number.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum AlarmGrade
    {
        /// <summary>
        /// The only negative grade. default(AlarmGrade) is 0, which is Normal, not Noconfig.
        /// </summary>
        [Description("未设置")]
        Noconfig=-1,
        [Description("正常")]
        Normal = 0,
        [Description("质量异常")]
        Quality = 1,//质量异常
        [Description("计数寿命到")]
        ToolDieLine = 2,
        [Description("磨损过度")]
        Wear = 3,
        [Description("崩刃")]
        Broken = 4,
        [Description("断刀")]
        Destroyed = 5,
        [Description("负载大")]
        Load = 6,//负载大
        [Description("换型")]
        ChangeMould = 7,
        [Description("测试消息")]
        Test=99,
        [Description("自动换刀")]
        AutoChangeTool=100,
        [Description("报警")]
        Alarm = 8,
        [Description("警告")]
        Warning = 9,
        [Description("严重")]
        Serious = 10,
        [Description("危急")]
        Critical = 11,
        [Description("致命")]
        Fatal = 12,
    }
    /// <summary>
    /// Names only StockAlarm=1; 0 has no member.
    /// </summary>
    public enum AlarmInfoType
    { 
        StockAlarm=1
    }
}
