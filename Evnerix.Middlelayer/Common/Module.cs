/*
 * Module and log-level enums whose values are stored as ints, so a member's position or explicit
 * number must stay fixed.
 */
namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 系统模块，日志记录中按int保存。Swagger与Consul对部分模块使用不同的写法，故同一模块有两种名称。
    /// </summary>
    public enum Module
    {
        /// <summary>
        /// Values are implicit positions from 0 (ACC = 0, Config = 8, CONFIG = 9), so inserting or
        /// reordering members changes the stored numbers.
        /// </summary>
        ACC, CNC, DNC, WMS, QMS, ESOP, KPI, IMS,
        Config, CONFIG, Tool, TOOLS, Tpm, TPM, Tlm, TLM, Dashboard, DASHBOARD,
        ChangLing, Fjw, NingxiaShared, TpmPlanSchedule
    }

    /// <summary>
    /// 日志级别，日志记录中按int保存
    /// </summary>
    public enum LogLevel
    {
        Verbose = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4
    }
}
