/*
 * Schedule job that registers the TPM log engine and creates its helper in PreInit, then runs the
 * helper's task in Execute. PreInit must come first, or Execute throws NullReferenceException.
 */
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Schedule.TpmModule
{
    /// <summary>
    /// 报修上报推送实现类
    /// </summary>
    public class AutoSyncTpm : IScheduleJob
    {
        private AutoSyncTpmHelper helper;

        public void PreInit(ScheduleContext context)
        {
            Logger.RegisterLogEngine(Evnerix.Middlelayer.Common.Module.TPM);
            this.helper = new AutoSyncTpmHelper();
        }

        /// <summary>
        /// Each run calls StartTask on the same helper instance.
        /// </summary>
        public void Execute(ScheduleContext context)
        {
            this.helper.StartTask();
        }

        public void AfterExecute(ScheduleContext context)
        {
        }

        public void Undo()
        {
        }
    }
}
