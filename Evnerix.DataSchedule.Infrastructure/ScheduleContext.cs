using Evnerix.CommonUtil;

namespace Evnerix.DataSchedule.Infrastructure.Extend
{
    /// <summary>
    /// What the scheduler host hands to each job: the process configuration source.
    /// </summary>
    public class ScheduleContext
    {
        public IConfig Config { get; set; }
    }
}
