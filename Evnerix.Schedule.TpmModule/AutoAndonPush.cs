/*
 * Schedule job that registers the TPM log engine and creates its helper in PreInit, then runs the
 * helper's task in Execute. PreInit must come first, or Execute throws NullReferenceException.
 */
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Schedule.TpmModule
{
    /// <summary>
    /// 安灯推送实现类
    /// </summary>
    public class AutoAndonPush : IScheduleJob
    {
        private AutoAndonPushHelper helper;

        public void PreInit(ScheduleContext context)
        {
            Logger.RegisterLogEngine(Evnerix.Middlelayer.Common.Module.TPM);
            this.helper = new AutoAndonPushHelper();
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
