/*
 * Partial class implementing IScheduleJob; each instance creates its own RedisOpHelper in the
 * constructor and keeps it in a private field.
 */
using Evnerix.CommonUtil;
using Evnerix.DataSchedule.Infrastructure.Extend;

namespace Evnerix.DW.Demo.Business
{
    public partial class SliceSateCommonBusiness : IScheduleJob
    {
        private RedisOpHelper redisHelp;

        public SliceSateCommonBusiness()
        {
            redisHelp = new RedisOpHelper();
        }
    }
}
