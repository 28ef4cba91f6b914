/*
 * Attribute holding a job's schedule settings: its ScheduleType, cron expression, the RunInterval
 * value and whether it runs.
 */
namespace Evnerix.DataSchedule.Infrastructure.Extend
{
using System;

    public class ScheduleAttribute : Attribute
    {
        public ScheduleType ScheduleItemType { get; set; }

        /// <summary>
        /// cron表达式 具体定义请百度cron表达式
        /// </summary>
        public string CronCondition { get; set; }

        /// <summary>
        /// 暂无作用
        /// </summary>
        public int RunInterval { get; set; }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool IsRun { get; set; }
    }
}
