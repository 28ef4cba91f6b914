/*
 * Groups the key strings of system configuration entries as const fields, each in lower-case
 * snake_case. Const values are copied by the compiler into every assembly that uses them, so a
 * changed value reaches only callers that are rebuilt.
 */
namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 系统配置键名
    /// </summary>
    public class SystemConfigKey
    {
        /// <summary>
        /// 消息几天重复通知-message_repeat_time
        /// </summary>
        public const string MessageRepeatTime = "message_repeat_time";

        /// <summary>
        /// 消息计划通知时间(08:11)-message_plan_time
        /// </summary>
        public const string MessagePlanTime = "message_plan_time";

        /// <summary>
        /// app用户上线间隔(30秒)-appuser_online_interval
        /// </summary>
        public const string AppUserOnlineInterval = "appuser_online_interval";

        /// <summary>
        /// SKF备件中心仓库MID-calnora_sparepart_warehouse_mid
        /// </summary>
        public const string CalnoraSparepartWarehouseMid = "calnora_sparepart_warehouse_mid";

        /// <summary>
        /// QMS检测异常触发Andon	
        /// </summary>
        public const string QmsAndenException = "qms_anden_exception";
        /// <summary>
        /// Key for the QMS data migration status entry, kept in the same lower-case snake_case form
        /// as the keys above.
        /// </summary>
        public const string QmsDataMigrationStatus = "qms_data_migration_status";
        public const string gkydata = "gky_data";

        /// <summary>
        ///  CALNORA dashboard指标
        /// </summary>
        public const string CalnoraDashboardTarget = "calnora_dashboard_target";


        public const string ShowRainbow = "show_rainbow";
    }
}
