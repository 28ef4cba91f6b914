namespace Evnerix.DataSchedule.Infrastructure.Extend
{
    /// <summary>
    /// 计划规则接口
    /// 实现关于定时器规则的接口
    /// </summary>
   public interface IScheduleJob
    {
        /// <summary>
        /// Called before Execute with the same context.
        /// </summary>
        void PreInit(ScheduleContext context);

        /// <summary>
        /// Performs the job's work for one run.
        /// </summary>
        void Execute(ScheduleContext context);

        /// <summary>
        /// 结束后
        /// </summary>
        void AfterExecute(ScheduleContext context);

        /// <summary>
        /// 撤销操作
        /// </summary>
        void Undo();
    }
}
