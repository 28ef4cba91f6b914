/*
 * Error codes for the CNC service, each a seven-digit number starting with 4 and paired with a
 * Chinese message in its Description. The codes run without gaps from 4000000 to 4000031, so the
 * next free code is 4000032.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum CncEnum
    {
        /// <summary>
        /// 4000000 and 4000001 cover startup: loading the service configuration and registering
        /// with Consul.
        /// </summary>
        [Description("CNC服务配置加载失败")]
        LoadCfgFail = 4000000,

        [Description("CNC服务注册Consul失败")]
        RegConsulFail = 4000001,

        /// <summary>
        /// 4000002 to 4000006 are routing checks: operations that already exist, are empty, repeat,
        /// or are not found, and machines without a standard cycle time.
        /// </summary>
        [Description("该产品和产线下已配置工序")]
        RouteHasExist = 4000002,

        [Description("请至少添加一道工序")]
        RouteIsEmpty = 4000003,

        [Description("工序不能重复")]
        RouteHasRepeat = 4000004,

        [Description("该产品在该产线下尚未配置工序")]
        RoutesNotFound = 4000005,

        [Description("该产品下仍有未配置标准节拍的设备")]
        MachineCycleTimeNotFound = 4000006,

        [Description("生产计划未找到")]
        PlanNotFound = 4000007,

        [Description("批次数必须大于0")]
        BatchMustGreaterZero = 4000008,

        [Description("该生产计划已排产")]
        PlanHasExist = 4000009,

        [Description("该生产计划不能终止")]
        PlanCannotStop = 4000010,

        [Description("工令单不存在")]
        WorkOrderNotExist = 4000011,

        [Description("时间格式不正确")]
        DateTimeFormatError = 4000012,

        [Description("该状态下不能打印")]
        WorkOrderCannotPrint = 4000013,
        [Description("此设备类型已设置异常时间")]
        TimeSettingHasExist = 4000014,

        /// <summary>
        /// The 5000 here is only message text; changing it changes no limit by itself.
        /// </summary>
        [Description("订单数量不能大于5000")]
        PlanQuanlityOverFlow = 4000015,

        [Description("该工单未安排在该设备上生产")]
        PlanNotFoundOnMachine = 4000016,

        [Description("设备编号不存在")]
        MachineIdNotExist = 4000017,

        [Description("报工数量大于工令单数量")]
        MaxReportCount = 4000018,

        [Description("报工前请先首检")]
        InspectionFirst = 4000019,

        /// <summary>
        /// 4000020 to 4000023 guard report states: voiding and reporting need unreported data, and
        /// review needs reported data.
        /// </summary>
        [Description("该数据已在审核，请勿重复操作！")]
        DataAlreadyExists = 4000020,

        [Description("只有未报工数据，才可以作废！")]
        DataToVoid = 4000021,

        [Description("只有未报工数据，才可以报工！")]
        DataToReport = 4000022,

        [Description("只有已报工数据，才可以审核！")]
        DataToExamine = 4000023,

        [Description("数据已完工或已终止，不可以派工！")]
        DataToDispatch = 4000024,

        [Description("订单号不能为空")]
        OrderNumberNotNull = 4000025,

        [Description("工单类型不能为空")]
        WorkOrderTypeNotNull = 4000026,

        [Description("导入数据重复")]
        DataToSame = 4000027,

        [Description("该生产计划已下发")]
        ProductionPlanIssued = 4000028,

        [Description("没有要更新的数据")]
        PlanNoChangeData = 4000029,

        [Description("该订单存在未审核的变更记录")]
        PlanHasUnApprovRecord = 4000030,

        [Description("该设备已经签到")]
        MachineIsSignIn = 4000031,
    }
}
