/*
 * Maps each of 146 members, numbered 1 to 146 with no gaps, to an English text held in a
 * System.ComponentModel.DescriptionAttribute. The texts cover maintenance work order states,
 * repair timeline messages, inventory and picking alerts, equipment states and daily report
 * headings and labels. The enum holds only data; a member's English text can be read only through
 * reflection on its Description attribute, and the Chinese summaries give the source wording.
 * Several texts are fragments with leading or trailing spaces. Several texts repeat across
 * members, such as Work order cancelled for both WorkOrderCancelled and WorkOrderBeCancelled, so a
 * text alone does not always identify one member.
 */
using System;
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 翻译英文对应的枚举
    /// </summary>
    public enum TranslateEnEnum
    {

        /// <summary>
        /// 天
        /// </summary>
        [Description("Days")]
        Days = 1,
        /// <summary>
        /// 周
        /// </summary>
        [Description("Week")]
        Week = 2,
        /// <summary>
        /// 两周
        /// </summary>
        [Description("Two Weeks")]
        TwoWeeks = 3,
        /// <summary>
        /// 月
        /// </summary>
        [Description("Mouth")]
        Mouth = 4,
        /// <summary>
        /// 两月
        /// </summary>
        [Description("Two Mouths")]
        TwoMouths = 5,
        /// <summary>
        /// 季度
        /// </summary>
        [Description("Quarter")]
        Quarter = 6,
        /// <summary>
        /// 半年
        /// </summary>
        [Description("Half a year")]
        Halfayear = 7,
        /// <summary>
        /// 年
        /// </summary>
        [Description("Year")]
        Year = 8,
        /// <summary>
        /// 全程都要执行
        /// </summary>
        [Description("Always Operate")]
        Executeallthetime = 9,

        /// <summary>
        /// 执行
        /// </summary>
        [Description("Operate")]
        Implementation = 10,

        /// <summary>
        /// 是
        /// </summary>
        [Description("Yes")]
        Yes = 11,

        /// <summary>
        /// 否
        /// </summary>
        [Description("No")]
        No = 12,
        /// <summary>
        /// 维修
        /// </summary>
        [Description("Maintenance staff ")]
        MaintenanceStaff = 13,
        /// <summary>
        /// 生产人员
        /// </summary>
        [Description("production staff ")]
        ProductionStaff = 14,
    
        /// <summary>
        /// 报修，工单已生成
        /// </summary>
        [Description("called repair, work order had created ")]
        RepairReportWorkOrderGenerated = 15,

        /// <summary>
        /// 其他
        /// </summary>
        [Description("Other")]
        Other = 16,
        /// <summary>
        /// 维修反馈
        /// </summary>
        [Description("maintenance feedback")]
        MaintenanceFeedBack = 17,
        /// <summary>
        /// 次
        /// </summary>
        [Description("Times")]
        Time = 18,
        /// <summary>
        /// 待接单
        /// </summary>
        [Description("To be Taken")]
        TobeTaken = 19,
        /// <summary>
        /// 待签到
        /// </summary>
        [Description("To be Signed In")]
        TobeSignedIn = 20,
        /// <summary>
        /// 维修中
        /// </summary>
        [Description("Processing")]
        UnderRepair = 21,
        /// <summary>
        /// 待恢复
        /// </summary>
        [Description("To be Restored")]
        TobeRecovered = 22,
        /// <summary>
        /// 待反馈
        /// </summary>
        [Description("To be Feed Back")]
        TobeFeedBack = 23,
        /// <summary>
        /// 已完成
        /// </summary>
        [Description("Completed")]
        Completed = 24,
        /// <summary>
        /// 正常
        /// </summary>
        [Description("Normal")]
        Normal = 25,
        /// <summary>
        /// 库存告警
        /// </summary>
        [Description("Inventory alarm")]
        InventoryAlarm = 26,
        /// <summary>
        /// 领料告警
        /// </summary>
        [Description("Picking alarm")]
        CollarAlarm = 27,
        /// <summary>
        /// 入库
        /// </summary>
        [Description("Inbound")]
        Warehousing = 28,
        /// <summary>
        /// 出库
        /// </summary>
        [Description("Outbound")]
        Outofwarehouse = 29,
        /// <summary>
        /// 已提交反馈，维修完成
        /// </summary>
        [Description("had submitted feedback, maintenance completed")]
        MaintenanceFeedbackSheetSubmittedMaintenanceCompleted = 30,
        /// <summary>
        /// 已提交反馈，请等待
        /// </summary>
        [Description("had submitted feedback, wait ")]
        MaintenanceFeedbackSheetSubmittedPlease = 31,
        /// <summary>
        /// 确认完成。
        /// </summary>
        [Description("to confirm.")]
        ConfirmCompeletion = 32,
        /// <summary>
        /// 编辑了维修反馈。
        /// </summary>
        [Description("had edited maintenance feedback")]
        EditedMaintenanceFeedbackSheet = 33,
        /// <summary>
        /// 接单,正在赶往现场
        /// </summary>
        [Description("had taken Order,is rushing to the site")]
        OrderReceivedRushingToTheScene = 34,
        /// <summary>
        /// 接单完成。
        /// </summary>
        [Description("had taken Order")]
        OrderReceived = 35,
        /// <summary>
        /// 已签到
        /// </summary>
        [Description("Checked in")]
        CheckedIn = 36,
        /// <summary>
        /// 正在处理
        /// </summary>
        [Description("Attendance on site")]
        AttendanceOnSite = 37,
        /// <summary>
        /// 维修完成，等待生产人员确认恢复
        /// </summary>
        [Description("Maintenance completed, wait for production staff to confirm restoration.")]
        MaintenanceCompletedPleaseConfirmProductionStaffRewire = 38,
        /// <summary>
        /// 维修完成，请确认恢复。
        /// </summary>
        [Description("Maintenance completed, please confirm restoration.")]
        MaintenanceCompletedPleaseConfirmMultiline = 39,
        /// <summary>
        /// 恢复已确认。
        /// </summary>
        [Description("Restoration Confirmed.")]
        ConfirmedRestoreProductionLine = 40,
        /// <summary>
        /// 恢复未通过，等待维修人员重新维修
        /// </summary>
        [Description("Restoration Rejected, wait for maintenance staff re-repair.")]
        NoRewiringMaintenanceStaffPleaseContinueMaintenance = 41,
        /// <summary>
        /// 恢复未通过，请重新维修。
        /// </summary>
        [Description("Restoration Rejected, please re-repair.")]
        NoMultipleConnectionPleaseContinueMaintenance = 42,
        /// <summary>
        /// 维修工单被取消
        /// </summary>
        [Description("Work order cancelled")]
        WorkOrderCancelled=43,
        /// <summary>
        /// 维修申请单被取消
        /// </summary>
        [Description("Work order cancelled")]
        WorkOrderBeCancelled = 44,
        /// <summary>
        /// 报修单已被取消，维修工单已关闭。
        /// </summary>
        [Description("Maintenance order had cancelled, maintenance order closed")]
        MaintenanceOrderCancelledMaintenanceOrderClosed = 45,
        /// <summary>
        /// 协同维修
        /// </summary>
        [Description("Cooperative maintenance")]
        CooperativeMaintenance=46,
        /// <summary>
        /// 已参与
        /// </summary>
        [Description("Participated")]
        Participated=47,
        /// <summary>
        /// 异常报修
        /// </summary>
        [Description("Abnormal report")]
        AbnormalReport = 48,
        /// <summary>
        /// 分钟未响应，已反馈上级
        /// </summary>
        [Description(" mins no response, had reported to ")]
        NoResponseMinuteFeedbackUp=49,
        /// <summary>
        /// 已进入工单。
        /// </summary>
        [Description(" had involved.")]
        EnteredWorkOrder=50,
        /// <summary>
        /// 注意！部分维护项目未按时执行！
        /// </summary>
        [Description("Warning! Some maintenance projects are not operated as scheduled!")]
        NoteSomeMaintenanceProjectsNotImplementedScheduled=51,
        /// <summary>
        /// 计划性维护
        /// </summary>
        [Description("Scheduled maintenance")]
        PlannedMaintenance=52,
        /// <summary>
        /// 今天
        /// </summary>
        [Description("Today")]
        Today= 53,
        /// <summary>
        /// 设备的计划性维护任务
        /// </summary>
        [Description("Equipment are under scheduled maintenance task")]
        EquipmentPlannedMaintenanceTask= 54,
        /// <summary>
        ///一级备件
        /// </summary>
        [Description("First level spare parts")]
        TypeOfFirstClassSpareparts= 55,

        /// <summary>
        ///请求技术支持
        /// </summary>
        [Description("Ask for tech assistant")]
        AskForTechAssistant= 56,
        /// <summary>
        /// 报修，相关知识库不支持
        /// </summary>
        [Description("Out of working scope")]
        OutOfWorkingScope=57,
        /// <summary>
        /// 交接班
        /// </summary>
        [Description("Shift changing")]
        ShiftChanging =58,
        /// <summary>
        /// From here to Report, members carry only a Description and no summary. The explicit
        /// numbers keep counting up by one from ShiftChanging, so a stored integer 59 maps to
        /// ConcessionRecovered.
        /// </summary>
        [Description("Temporarily Restored")]
        ConcessionRecovered = 59,
        /// <summary>
        /// Paired with ConcessionRecovered: the short status text there, and here a longer message
        /// that also says a maintenance order was created.
        /// </summary>
        [Description("temporarily restored. maint order created")]
        ConcessionRecoveredGeneratingWorkOrder = 60,
        [Description("Scheduled Maint Alert")]
        Planmaintenanceearlywarning= 61,
        [Description("Scheduled Maint Abnormal")]
        Planmaintenanceexecutionabnormal = 62,
        /// <summary>
        /// The text ends in a space, so a value appended directly keeps a gap, e.g. this text
        /// followed by 2 days reads "The Scheduled Task will end in 2 days".
        /// </summary>
        [Description("The Scheduled Task will end in ")]
        ScheduledTaskwillend= 63,
        [Description("Existing")]
        Existing=64,
        /// <summary>
        /// Differs from MeasurainspectorAllMaterials only by the capital M. An ordinal string
        /// comparison tells the two apart, while a case-insensitive one matches both.
        /// </summary>
        [Description("All materials")]
        AllMaterials=65,
        [Description("A workshop")]
        AWorkshop=66,
        [Description("Average")]
        Average=67,
        [Description("Punctual completion quantity")]
        PunctualCompletionQuantity=68,
        [Description("Final completion quantity")]
        FinalCompletionQuantity=69,
        /// <summary>
        /// The shorter of two empty-data texts; NoDataTemporarily, at 89, carries the longer
        /// wording.
        /// </summary>
        [Description("No data")]
        NoData=70,
        /// <summary>
        /// Members from here through NearlySevenDaysOfOutputStatistics, 71 to 90, hold headings and
        /// column labels whose texts read as parts of a daily efficiency report.
        /// </summary>
        [Description("Efficiency Analysis Daily")]
        EfficiencyAnalysisDaily=71,
        [Description("Statistical equipment quantity")]
        StatisticalEquipmentQuantity=72,
        [Description("Statistical time")]
        Statisticaltime=73,
        /// <summary>
        /// The section number and dot are part of the text, with no space after the dot.
        /// OverallOperationOfTodayEquipment and DeviceAlarmTop5 carry 2 and 3 the same way.
        /// </summary>
        [Description("1.Analysis of outputs")]
        AnalysisOfOutputs=74,
        /// <summary>
        /// This SN is 75 and is unrelated to AccEnum.SN, which is 3000021. Enum members are scoped
        /// to their type, so the two names do not clash.
        /// </summary>
        [Description("No.")]
        SN =75,
        [Description("Machine Line No.")]
        MachineLineNo =76,
        [Description("Program No.")]
        ProgramNo = 77,
        [Description("Product Name")]
        ProductName = 78,
        [Description("Production Process")]
        ProductionProcess = 79,
        [Description("Target Output")]
        TargetOutput = 80,
        [Description("Actual Output")]
        ActualOutput = 81,
        /// <summary>
        /// TotalEfficiency and the four loss labels after it, IdleLoss, DebuggingLoss, AlarmLoss
        /// and LossOfUnplannedDowntime, are numbered 82 to 86 in a row.
        /// </summary>
        [Description("Total efficiency")]
        TotalEfficiency= 82,
        [Description("Idle Loss")]
        IdleLoss=83,
        [Description("Debugging loss")]
        DebuggingLoss=84,
        [Description("Alarm loss")]
        AlarmLoss=85,
        [Description("Downtime loss")]
        LossOfUnplannedDowntime=86,
        [Description("2.Overall operation of equipment today")]
        OverallOperationOfTodayEquipment= 87,
        [Description("3.Device alarm Top5")]
        DeviceAlarmTop5=88,
        [Description("No data temporarily")]
        NoDataTemporarily=89,
        /// <summary>
        /// Last member of the report block. The equipment state labels PowerOff through Alarm, 91
        /// to 95, follow.
        /// </summary>
        [Description("Nearly seven days of output statistics")]
        NearlySevenDaysOfOutputStatistics=90,
        /// <summary>
        /// 关机
        /// </summary>
        [Description("Power off")]
        PowerOff=91,
        /// <summary>
        /// 运转
        /// </summary>
        [Description("Running")]
        Running = 92,
        /// <summary>
        /// 空闲
        /// </summary>
        [Description("Idle")]
        Idle = 93,
        /// <summary>
        /// 手动/调试
        /// </summary>
        [Description("Manual/debugging")]
        ManualDebugging = 94,
        /// <summary>
        /// 报警
        /// </summary>
        [Description("Alarm")]
        Alarm = 95,
        /// <summary>
        /// Through Averageshutdowntimeperdeviceis, each Total label is followed by an Average
        /// sentence opener for the same state: running, alarm, idle, debug and shutdown. That makes
        /// five pairs over 96 to 106, with Hour placed inside the running pair.
        /// </summary>
        [Description("Total running time")]
        TotalRunningTime=96,
        /// <summary>
        /// The text is a space and then h, so a number placed before it keeps a gap, e.g. 7.5
        /// followed by this text gives "7.5 h".
        /// </summary>
        [Description(" h")]
        Hour = 97, 
        /// <summary>
        /// The Average openers end at the word is with no trailing space, unlike the Scheduled Task
        /// fragment. A value appended to them needs its own leading separator.
        /// </summary>
        [Description("Average running time of each equipment is")]
        Averagerunningtimeofeachequipmentis = 98,
        [Description("Total alarm time")]
        TotalAlarmTime = 99,
        [Description("Average alarm time per device is")]
        Averagealarmtimeperdeviceis = 100,
        [Description("Total idle time")]
        Totalidletime = 101,
        [Description("Average idle time per device is")]
        Averageidletimeperdeviceis = 102,
        [Description("Tota debug time")]
        Totadebugtime = 103,
        [Description("Average debug time per device is")]
        Averagedebugtimeperdeviceis = 104,
        [Description("Total shutdown time")]
        Totalshutdowntime = 105,
        [Description("Average shutdown time per device is")]
        Averageshutdowntimeperdeviceis = 106,
        /// <summary>
        /// Best and worst Top5 headings are 107 and 108. The count 5 is literal text and not a
        /// parameter.
        /// </summary>
        [Description("Best running of the day Top5")]
        BestrunningofthedayTop5 = 107,
        [Description("The worst running of the day Top5")]
        TheworstrunningofthedayTop5 = 108,
        /// <summary>
        /// The 15-day window is fixed inside the text. The phrase past 15 days also appears in
        /// Comprehensiveefficiencyofequipmentinthepast15days at 126.
        /// </summary>
        [Description("Average alarm time of equipment in the past 15 days")]
        Averagealarmtimeofequipmentinthepast15days = 109,
        [Description("The alarm time of the day Top5")]
        ThealarmtimeofthedayTop5  = 110,
        [Description("Number of alarms on th eday TOP5")]
        NumberofalarmsonthedayTOP5 = 111,
        /// <summary>
        /// 生產概況今日
        /// </summary>
        [Description("Production Management Daily")]
        ProductionManagementDaily = 112,
        /// <summary>
        /// 産量统计今天
        /// </summary>
        [Description("Production Daily")]
        ProductionDaily=113,
        /// <summary>
        /// Start of the work order execution labels, which run through Qualitypassrate at 132.
        /// </summary>
        [Description("WorkOrder Execution Analysis")]
        WorkOrderExecutionAnalysis=114,
        [Description("Workorder number")]
        Workordernumber = 115,
        [Description("Planned production quantity")]
        Plannedproductionquantity = 116,
        [Description("Actualquantity Completed")]
        ActualquantityCompleted = 117,
        [Description("Delivery Date")]
        DeliveryDate = 118,
        [Description("Remaining Days")]
        RemainingDays = 119,
        [Description("OK production")]
        OKproduction = 120,
        [Description("NOK production")]
        NOKproduction = 121,
        /// <summary>
        /// Passrate and Qualitypassrate are separate members with different texts: Pass rate and
        /// Quality pass rate.
        /// </summary>
        [Description("Pass rate")]
        Passrate= 122,
        [Description("Quantity")]
        Quantity = 123,
        [Description("Output efficiency")]
        Outputefficiency = 124,
        [Description("Comprehensive OEE")]
        ComprehensiveOEE = 125,
        [Description("Comprehensive efficiency of equipment in the past 15 days")]
        Comprehensiveefficiencyofequipmentinthepast15days = 126,
        [Description("Current equipment operation status")]
        Currentequipmentoperationstatus = 127,
        [Description("output analysis Today")]
        Todayoutputanalysis = 128,
        [Description("Number of planned work orders")]
        Numberofplannedworkorders = 129,
        [Description("Yield achieved")]
        Yieldachieved = 130,
        [Description("Achievement rate")]
        Achievementrate = 131,
        [Description("Quality pass rate")]
        Qualitypassrate = 132,
        /// <summary>
        /// A short status label. SparepartPrepare, right after it, carries the full sentence about
        /// the warehouse keeper preparing parts.
        /// </summary>
        [Description("Sparepart Preparing")]
        SparepartPreparing = 133,
        [Description("The warehouse keeper has received the spare parts request and is preparing")]
        SparepartPrepare = 134,
        /// <summary>
        /// Same text as Yes at 11, and the No member after it matches No at 12. Turning the English
        /// text back into a member therefore has two candidates for each, and which one is returned
        /// depends on the lookup used.
        /// </summary>
        [Description("Yes")]
        TR_MATERIALS_MANGVIEW_LIST_YES = 135,
        [Description("No")]
        TR_MATERIALS_MANGVIEW_LIST_NO = 136,
        [Description("All Materials")]
        MeasurainspectorAllMaterials = 137,
        /// <summary>
        /// Begins and ends with a space, so text on both sides stays separated, e.g. 30 before it
        /// gives "30 minutes passed, please ". IncomeTask also starts with a space.
        /// </summary>
        [Description(" minutes passed, please ")]
        MoreThanMinutes = 138,
        [Description(" take the task")]
        IncomeTask = 139,
        [Description("Miscellaneous faults")]
        MiscellaneousFaults = 140,
        /// <summary>
        /// RepairTimeoutTitle and PlanAlert hold a short title and a longer timeout message.
        /// </summary>
        [Description("Maintenance timeout")]
        RepairTimeoutTitle = 141,
        [Description("Maintenance plan has timed out, please handle it")]
        PlanAlert = 142,
        [Description("Today's maintenance tasks")]
        TpmTodayTitle = 143,
        /// <summary>
        /// This text ends with a space and TpmTodayUndone starts with one, so joining them around a
        /// count gives single spacing. For example, this text, 3 and the undone text read "You have
        /// 3 maintenance tasks undone today".
        /// </summary>
        [Description("You have ")]
        TpmTodayYou = 144,
        [Description(" maintenance tasks undone today")]
        TpmTodayUndone = 145,
        /// <summary>
        /// Highest value, 146. The trailing comma after it is allowed in C#, and the next new
        /// number would be 147.
        /// </summary>
        [Description("Repair report")]
        Report = 146,
    }
}
