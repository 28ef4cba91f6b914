namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 短信模板常量
    /// </summary>
    public class SMSTemplateConst
    {
        /// <summary>
        /// 待派单-WaitingForOrders
        /// </summary>
        public const int WaitingForOrders = 165914;
        /// <summary>
        /// 待签到-WaitingForCheckIn
        /// </summary>
        public const int WaitingForCheckIn = 166010;
        /// <summary>
        /// 待维修-WaitingForRepair
        /// </summary>
        public const int WaitingForRepair = 165916;
        /// <summary>
        /// 待更新-WaitingForRenew
        /// </summary>
        public const int WaitingForRenew = 165970;
        /// <summary>
        /// 待反馈-WaitingForFeedback
        /// </summary>
        public const int WaitingForFeedback = 165919;
        /// <summary>
        /// 已完成-Completed
        /// </summary>
        public const int Completed = 165922;
        /// <summary>
        /// 已删除-Deleted
        /// </summary>
        public const int Deleted = 165920;
        /// <summary>
        /// 协修-CooperateRepair
        /// </summary>
        public const int CooperateRepair = 165921;
        /// <summary>
        /// 更新失败-RenewFail
        /// </summary>
        public const int RenewFail = 165917;
        /// <summary>
        /// 维修-报修提醒
        /// </summary>
        public const int RepairReportPlan = 165924;
        /// <summary>
        /// 计划-报修提醒
        /// </summary>
        public const int PlanReportPlan = 165925;
        /// <summary>
        /// 计划-计划任务提醒
        /// </summary>
        public const int PlanTaskPlan = 165926;
        /// <summary>
        /// These ints are SMS template ids that are sent as they are. Each one must match a
        /// template registered with the SMS provider.
        /// </summary>
        public const int AndonPlan = 0;
        #region 英语
        /// <summary>
        /// 待派单-WaitingForOrders
        /// </summary>
        public const int WaitingForOrders_en = 165929;
        /// <summary>
        /// 待签到-WaitingForCheckIn
        /// </summary>
        public const int WaitingForCheckIn_en = 166009;
        /// <summary>
        /// 待维修-WaitingForRepair
        /// </summary>
        public const int WaitingForRepair_en = 165954;
        /// <summary>
        /// 待更新-WaitingForRenew
        /// </summary>
        public const int WaitingForRenew_en = 165969;
        /// <summary>
        /// 待反馈-WaitingForFeedback
        /// </summary>
        public const int WaitingForFeedback_en = 165957;
        /// <summary>
        /// 已完成-Completed
        /// </summary>
        public const int Completed_en = 166006;
        /// <summary>
        /// 已删除-Deleted
        /// </summary>
        public const int Deleted_en = 165959;
        /// <summary>
        /// 协修-CooperateRepair
        /// </summary>
        public const int CooperateRepair_en = 165958;
        /// <summary>
        /// 更新失败-RenewFail
        /// </summary>
        public const int RenewFail_en = 166011;
        /// <summary>
        /// 维修-报修提醒
        /// </summary>
        public const int RepairReportPlan_en = 166004;
        /// <summary>
        /// 计划-报修提醒
        /// </summary>
        public const int PlanReportPlan_en = 165963;
        /// <summary>
        /// 计划-计划任务提醒
        /// </summary>
        public const int PlanTaskPlan_en = 166005;
        /// <summary>
        /// English variants mirror the names above with an _en suffix and their own ids.
        /// </summary>
        public const int AndonPlan_en = 0;

        #endregion
        #region ERP模块
        /// <summary>
        /// 验证码-VerificationCodeTemplate
        /// </summary>
        public const int VerificationCodeTemplate = 1;

        /// <summary>
        /// 账号申请成功
        /// </summary>
        public const int AccountApplySuccessTemplate = 172997;

        /// <summary>
        /// 账号申请失败
        /// </summary>
        public const int AccountApplyFailTemplate = 172998;

        /// <summary>
        /// 备件通知-备件已经出库
        /// </summary>
        public const int SparepartPrepareTemplate = 172998;

        /// <summary>
        /// 备件通知-备件已经出库
        /// </summary>
        public const int SparepartPrepareTemplate_cn = 172998;
        #endregion
    }
}
