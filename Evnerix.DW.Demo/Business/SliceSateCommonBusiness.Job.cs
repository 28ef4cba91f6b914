using Evnerix.DataSchedule.Infrastructure.Extend;

namespace Evnerix.DW.Demo.Business
{
    /// <summary>
    /// The scheduled run: the daily totals, then the hourly totals of CNC_SliceSate per machine.
    /// </summary>
    public partial class SliceSateCommonBusiness
    {
        private SliceYieldDal sliceYieldDal;

        /// <summary>
        /// Opens the data access with the connections of the current configuration.
        /// </summary>
        public void PreInit(ScheduleContext context)
        {
            sliceYieldDal = new SliceYieldDal();
        }

        public void Execute(ScheduleContext context)
        {
            sliceYieldDal.GetSliceSateDataByTime(1);
            sliceYieldDal.GetSliceSateDataByTime(2);
        }

        public void AfterExecute(ScheduleContext context)
        {
        }

        public void Undo()
        {
        }
    }
}
