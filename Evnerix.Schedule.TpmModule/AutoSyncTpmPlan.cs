/*
 * Schedule job that registers a log engine and builds an AutoSyncTpmPlanHelper in PreInit, then
 * hands each run to that helper's StartTask in Execute; AfterExecute and Undo do nothing.
 */
using Evnerix.DataSchedule.Infrastructure;
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Schedule.TpmModule
{
    /// <summary>
    /// TPM预警实现类
    /// </summary>
    public class AutoSyncTpmPlan : IScheduleJob
    {
        /// <summary>
        /// TPM预警任务
        /// </summary>
        private AutoSyncTpmPlanHelper planHelper;
       
        public void PreInit(ScheduleContext context)
        {
            Logger.RegisterLogEngine(Evnerix.Middlelayer.Common.Module.TpmPlanSchedule);
            // Execute relies on this field, so PreInit has to run before Execute, or Execute
            // throws a NullReferenceException.
            this.planHelper = new AutoSyncTpmPlanHelper();
        }

     
        /// <summary>
        /// 任务执行入口
        /// </summary>       
        public void Execute(ScheduleContext context)
        {
            this.planHelper.StartTask();
        }

        public void AfterExecute(ScheduleContext context)
        {
        }

        public void Undo()
        {
        }
    }
}
