/*
 * Day type for production time: working day is 1, holiday 2 and weekend 3.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{

    /// <summary>
    /// 工作时间类型
    /// </summary>
    public enum ProductionTimeType
    {
        [Description("工作日")]
        WorkingDay = 1,
        [Description("节假日")]
        Holiday = 2,
        [Description("周末")]
        Weekend = 3
    }
}
