/*
 * Adapts SparepartTask to the scheduler's job interface: PreInit registers the TPM log engine and
 * creates a task, and each Execute runs one notification pass; the other two hooks do nothing.
 */
using Evnerix.DataSchedule.Infrastructure.Extend;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Schedule.TpmModule
{
    public class SparepartTaskSchedule : IScheduleJob
    {
       private SparepartTask sparepart;

        #region 计划任务接口

        public void PreInit(ScheduleContext context)
        {
            Logger.RegisterLogEngine(Module.TPM);
            sparepart = new SparepartTask();
        }

        public void Execute(ScheduleContext context)
        {
            sparepart.StartTask();
        }

        public void AfterExecute(ScheduleContext context)
        {
         }

        public void Undo()
        {
        }

        #endregion
    }
}
