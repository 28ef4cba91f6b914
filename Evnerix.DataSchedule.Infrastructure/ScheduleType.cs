/*
 * Two schedule modes: AlwaysRun, or Schedule for automatic execution.
 */
namespace Evnerix.DataSchedule.Infrastructure.Extend
{
    public enum ScheduleType
    {
        AlwaysRun,
        /// <summary>
        /// 自动执行
        /// </summary>
        Schedule
    }
}
