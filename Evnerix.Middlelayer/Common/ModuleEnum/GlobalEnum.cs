/*
 * Defines the integer-backed enumerations that the middle layer shares. They cover search keys,
 * inspection and sensor states, serial-number rules, stock movements, tool and equipment events,
 * and three sets of numbered error codes. Most members carry a System.ComponentModel Description
 * attribute holding display text. That text can only be read by reflecting on the member's field,
 * because ToString returns the member name. Every member has an explicit integer, and a number
 * already stored keeps its meaning only while its member keeps that integer. The error enums use
 * separate bands (6xxxxxx, 7xxxxxx, 8xxxxxx), so a bare code points to exactly one of them.
 */
using System;
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// Starts at 1 with no member for 0, and the same holds for most enums here. So
    /// default(SearchType) is 0, matches no named member, and fails Enum.IsDefined.
    /// </summary>
    public enum SearchType
    {
        BILLNUMBER = 1,
        BATCH = 2,
        INVENTORYPN = 3,
        SN = 4,
    }

    #region 送检检验
    /// <summary>
    /// 审查状态
    /// </summary>
    public enum SendCheckStatus
    {
        /// <summary>
        /// These values are identities, not a sequence. Completed is 2 while Recieved is 3 and
        /// Checking is 4, so a range test such as status &gt;= Completed also matches Recieved and
        /// Checking.
        /// </summary>
        [Description("待接收")]
        Testing = 1,
        [Description("检测完成")]
        Completed = 2,
        [Description("待检验")]
        Recieved = 3,
        [Description("检验中")]
        Checking = 4
    }

    /// <summary>
    /// 送检审核结果类型
    /// </summary>
    public enum SendTestType
    {
        [Description("合格")]
        Qalified = 1,
        [Description("偏差放行")]
        DeviationRelease = 2,
        [Description("不合格")]
        Unqualified = 3
    }
    #endregion

    /// <summary>
    /// Starts at 0, so default(SensorFileType) is Template and an unassigned value reads as a
    /// template rather than as an undefined number.
    /// </summary>
    public enum SensorFileType
    {
        [Description("标定模板")]
        Template = 0,
        [Description("标定文件")]
        File = 1,
        [Description("验证模板")]
        Validation = 2,
        [Description("验证文件")]
        ValidationFile = 3,
        [Description("历史分析文件")]
        HistoryFile = 4,
    }

    /// <summary>
    /// 传感器审核状态
    /// </summary>
    public enum SensorResult
    {
        /// <summary>
        /// Default is 0, the value a field of this type holds until something assigns it.
        /// </summary>
        [Description("默认")]
        Default = 0,
        [Description("待审核")]
        WaitAudit = 1,
        [Description("未通过")]
        NotPass = 2,
        [Description("通过")]
        Pass = 3,
        [Description("审核中")]
        Audit = 4,
        /// <summary>
        /// Has the same description text as WaitAudit but is a separate value (5 against 1).
        /// Anything that maps description text back to a member cannot tell the two apart, so
        /// compare the enum value instead.
        /// </summary>
        [Description("待审核")]
        SecondWaitAudit = 5
    }

    /// <summary>
    /// 传感器状态
    /// </summary>
    public enum SensorStatus
    {
        [Description("未设置")]
        NoSet = 1,
        /// <summary>
        /// Numbered 1–6. OverDue (5) and Verification (6) sit above Normal (4), so a test such as
        /// status &gt;= Normal also takes in the overdue and mid-term verification states.
        /// </summary>
        [Description("待标定")]
        WaitMark = 2,
        [Description("标定中")]
        Marking = 3,
        [Description("正常")]
        Normal = 4,
        [Description("逾期")]
        OverDue = 5,
        [Description("期中校验")]
        Verification = 6
    }
    /// <summary>
    /// 流水码规则
    /// </summary>
    public enum SeriNumCfg
    {
        /// <summary>
        /// NORMAL is 0, so an unassigned SeriNumCfg value reads as the fixed-code kind.
        /// </summary>
        [Description("固定码")]
        NORMAL = 0,
        [Description("日期码")]
        DATE = 1,
        [Description("顺序码")]
        SeriNum = 2,
        [Description("替换码")]
        Replace = 3,
        [Description("校验码")]
        Code = 4,
    }
    /// <summary>
    /// 流水码类型 1-sn码 2-箱号
    /// </summary>
    public enum SerialCfgType
    {
        [Description("二维码")]
        SN = 1,
        [Description("箱号")]
        BOX = 2
    }
    /// <summary>
    /// No member has a Description attribute, so the only text for a key is its member name. Values
    /// run from 0 to 11 without gaps.
    /// </summary>
    public enum Settings
    {
        WaveHousingPre = 0,
        WaveHouseOutPre = 1,
        AllocationPre = 2,
        SystemBatchPre = 3,
        /// <summary>
        /// 入库批次打印条码制式
        /// </summary>
        WaveHousingPrintBatch = 4,
        /// <summary>
        /// Each Count key is one above its print-format key: 4 and 5 here, 6 and 7 for the stock-in
        /// number, and 8 and 9 for the outbound batch. The last of these is named
        /// WaveHouseOutBatchCount.
        /// </summary>
        WaveHousingPrintBatchCount = 5,
        /// <summary>
        /// 入库编号打印条码制式
        /// </summary>
        WaveHousingPrintNo = 6,
        WaveHousingPrintNoCount = 7,
        /// <summary>
        /// 出库批次打印条码制式
        /// </summary>
        WaveHouseOutPrintBatch = 8,
        WaveHouseOutBatchCount = 9,
        /// <summary>
        /// 质检报告编号生成规则
        /// </summary>
        CheckPre = 10,
        /// <summary>
        /// SN制式
        /// </summary>
        SN = 11
    }
    /// <summary>
    /// Values run from 0 to 11 with no Description attributes. printCount is the only lower-case
    /// name, so Enum.Parse without ignoreCase must be given that exact spelling.
    /// </summary>
    public enum SnList
    {
        SN = 0,
        ProductId = 1,
        ProductCode = 2,
        Line = 3,
        WoType = 4,
        WO = 5,
        MaterialId = 6,
        PN = 7,
        ResultStatus = 8,
        InputDateTime = 9,
        TransDateTime = 10,
        printCount = 11,
    }
    /// <summary>
    /// 备件审核&备货单的种类
    /// </summary>
    public enum SparepartAuditCategory
    {
        [Description("审核")]
        Audit = 1,
        [Description("备货")]
        Prepare = 2,
        [Description("替换")]
        Replace = 3,
        /// <summary>
        /// WaitingOkit and WaitingMaterials are aliases holding the same numbers as Audit (1) and
        /// Prepare (2), not new values. ToString or a description lookup on 1 may return either
        /// name's data. A switch cannot list both names of one number as separate cases, because
        /// the compiler rejects duplicate case labels.
        /// </summary>
        [Description("待审核")]
        WaitingOkit = Audit,
        [Description("待备货")]
        WaitingMaterials = Prepare
    }
    /// <summary>
    /// 检验标准种类
    /// </summary>
    public enum StandardType
    {
        [Description("人工检验")]
        ManualCollection = 1,
        [Description("送检检验")]
        SendTest = 2
    }
    /// <summary>
    /// 出入库种类
    /// </summary>
    public enum StockCategory
    {
        /// <summary>
        /// The numbering is the reverse of WaveHouseType, where In is 1 and Out is 2. Casting
        /// (StockCategory)WaveHouseType.In therefore gives OutStock.
        /// </summary>
        [Description("出库")]
        OutStock = 1,
        [Description("入库")]
        InStock = 2
    }
    /// <summary>
    /// InWavehouse is 0 and so the default. Like the other enums without Description attributes,
    /// its only display text is the member name.
    /// </summary>
    public enum StockEnum
    {
        InWavehouse = 0,
        OutWavehouse = 1,
        Use = 2,
        /// <summary>
        /// 调拨待调拨
        /// </summary>
        Allocation = 3,
        /// <summary>
        /// 已调拨待接收
        /// </summary>
        Allocationed = 4,
    }
    /// <summary>
    /// 审批时限维护时间类型 1-星期一...7-星期天
    /// </summary>
    public enum TimeType
    {
        /// <summary>
        /// Numbering differs from System.DayOfWeek, where Sunday is 0 and Monday is 1. Monday to
        /// Saturday match by a plain cast (1–6). DayOfWeek.Sunday casts to 0, which is no TimeType
        /// member, while TimeType.Sunday is 7.
        /// </summary>
        [Description("星期一")]
        Monday = 1,
        [Description("星期二")]
        Tuesday = 2,
        [Description("星期三")]
        Wednesday = 3,
        [Description("星期四")]
        Thursday = 4,
        [Description("星期五")]
        Friday = 5,
        [Description("星期六")]
        Saturday = 6,
        [Description("星期日")]
        Sunday = 7,
        /// <summary>
        /// Holiday (8) has no DayOfWeek counterpart, so casting a date's day of the week never
        /// produces it.
        /// </summary>
        [Description("节假日")]
        Holiday = 8
    }
    /// <summary>
    /// Error codes in the 8000000 band. 8000000–8000011 are consecutive, then the numbering resumes
    /// at 8100060 and runs to 8100074. A number in the gap names no member, so Enum.IsDefined
    /// rejects it.
    /// </summary>
    public enum TlmEnum
    {
        /// <summary>
        /// 用户名或密码错误
        /// </summary>
        [Description("用户名或密码错误")]
        LoginError = 8000000,
        /// <summary>
        /// 项目用户未找到
        /// </summary>
        [Description("项目用户未找到")]
        ProjectUserNotFound = 8000001,
        /// <summary>
        /// 项目未找到
        /// </summary>
        [Description("项目未找到")]
        ProjectNotFound = 8000002,
        /// <summary>
        /// 用户未配置线边柜
        /// </summary>
        [Description("用户未设置线边柜")]
        StoragesNotFound = 8000003,

        /// <summary>
        /// 线边柜未找到
        /// </summary>
        [Description("线边柜未找到")]
        StorageNotFound = 8000004,
        /// <summary>
        /// 传入参数异常
        /// </summary>
        [Description("参数异常")]
        ParameterError = 8000005,
        /// <summary>
        /// 称台已存在
        /// </summary>
        [Description("称台已设置")]
        PlatformIsExist = 8000006,
        /// <summary>
        /// 称台不存在
        /// </summary>
        [Description("称台信息未找到")]
        PlatformNotExist = 8000007,
        /// <summary>
        /// 设备信息未找到
        /// </summary>
        [Description("设备信息未找到")]
        MachineNotExist = 8000008,
        /// <summary>
        /// 设备刀位信息未找到
        /// </summary>
        [Description("设备尚未维护刀位数")]
        MachineToolNotExist = 8000009,
        /// <summary>
        /// 设备安装信息未找到
        /// </summary>
        [Description("设备安装信息未找到")]
        MachineInstallNotExist = 8000010,
        /// <summary>
        /// 料号信息未找到
        /// </summary>
        [Description("料号未找到")]
        MaterialNotFound = 8000011,
        /// <summary>
        /// 刀具信息未找到
        /// </summary>
        [Description("刀具信息未找到")]
        ToolNotFound = 8100060,
        /// <summary>
        /// 记录已存在
        /// </summary>
        [Description("记录已存在")]
        RecordExist = 8100061,
        /// <summary>
        /// 刀具检验项目信息未找到
        /// </summary>
        [Description("刀具检验项目未找到")]
        RecordItemNotFound = 8100062,
        /// <summary>
        /// 刀具刀柄项目信息未找到
        /// </summary>
        [Description("刀柄信息未找到")]
        HandleNotFound = 8100063,
        /// <summary>
        /// 刀具刀头配置信息未找到
        /// </summary>
        [Description("刀头信息未找到")]
        CutNotFound = 8100064,
        /// <summary>
        /// 附件信息未找到
        /// </summary>
        [Description("附件信息未找到")]
        AttahmentNotFound = 8100065,

        /// <summary>
        /// 刀具测试信息未找到
        /// </summary>
        [Description("刀具测试信息未找到")]
        TestRecordNotFound = 8100066,
        /// <summary>
        /// 请检查必填项
        /// </summary>
        [Description("请检查必填项")]
        CheckRequiredFields = 8100067,
        /// <summary>
        /// 已存在刀具检验项目
        /// </summary>
        [Description("刀具检验项目已存在")]
        RecordItemExist = 8100068,
        /// <summary>
        /// 刀具号信息未找到
        /// </summary>
        [Description("刀具号未找到")]
        ToolCodeNotFound = 8100069,

        /// <summary>
        /// 刀具已经安装无法进行测试
        /// </summary>
        [Description("刀具已经安装，无法进行测试")]
        ToolInstalled = 8100070,
        /// <summary>
        /// 类型
        /// </summary>
        [Description("类型信息未找到")]
        CategoryNotFound = 8100071,
        /// <summary>
        /// 编码
        /// </summary>
        [Description("编码信息未找到")]
        NumberNotFound = 8100072,
        /// <summary>
        /// 刀柄不能大于2
        /// </summary>
        [Description("刀柄不能大于2")]
        HandleNoMore = 8100073,
        //检测类型错误
        [Description("检测类型没有维护")]
        DetectionTypeError = 8100074,
    }
    /// <summary>
    /// 刀具标定类型 0-未知  1-寿命极限磨损 2-7分工件微小磨损  3-小破损 4-严重破损 5-制动失效断刀 6-新刀值附件
    /// </summary>
    public enum ToolMarkType
    {
        /// <summary>
        /// NotMarkType is 0, the default, and the six marking kinds follow at 1–6 in the order the
        /// summary gives.
        /// </summary>
        NotMarkType = 0,
        UltimateWear = 1,
        LittleWear = 2,
        LittleBroke = 3,
        SeriousBroke = 4,
        ToolBreak = 5,
        NewTool = 6,
    }
    /// <summary>
    /// 刀具类型枚举 0-无刀杆刀类型 1-有刀杆
    /// </summary>
    public enum ToolType
    {
        /// <summary>
        /// NOBlade is 0, so an unset ToolType reads as the kind without a blade.
        /// </summary>
        NOBlade = 0,
        Blade = 1,
    }
    //安灯设备全局
    public enum TpmEnum
    {
        /// <summary>
        /// 节点信息提交错误
        /// </summary>
        [Description("各节点上报时间不能为空")]
        ProcessTimeNull = 7000001,
        /// <summary>
        /// 产线信息提交错误
        /// </summary>
        [Description("各节点上报岗位不能为空")]
        ProcessLevelNull = 7000002,
        /// <summary>
        /// 设备没有绑定产线
        /// </summary>
        [Description("当前设备没有绑定产线")]
        MachineNotFind = 7000003,
        /// <summary>
        /// 安灯类型没有找到
        /// </summary>
        [Description("没有找到当前安灯类型")]
        ExpectionNotFound = 7000004,
        /// <summary>
        /// 已经存在触发的安灯
        /// </summary>
        [Description("已有安灯触发")]
        AndonTriggered = 7000005,
        /// <summary>
        /// 安灯信息没有找到
        /// </summary>
        [Description("安灯信息未找到")]
        AndonNotFound = 7000006,
        /// <summary>
        /// 工单状态不符合要求
        /// </summary>
        [Description("当前状态无法确认到货")]
        OrderCanNotConfirm = 7000007,
        /// <summary>
        /// 工单已经到货不需要重复确认
        /// </summary>
        [Description("当前状态已经确认到货")]
        OrderConfirmed = 7000008,
        /// <summary>
        /// 时间转化不正常
        /// </summary>
        [Description("所选时间转化失败")]
        TimeError = 7000009,
        /// <summary>
        /// 无法使用当前时间
        /// </summary>
        [Description("无法使用当前时间")]
        CanNotUseThisTime = 7000010,
        /// <summary>
        /// 当前地址无效或已经过期
        /// </summary>
        [Description("当前地址无效或已经过期")]
        TokenVaild=7000011,
        /// <summary>
        /// 解除异常权限信息错误
        /// </summary>
        [Description("您不属于该异常的负责岗位，没有解除权限")]
        UsergroupNotInCompleteExpection=7000012,
        /// <summary>
        /// 签到异常权限信息错误
        /// </summary>
        [Description("您不属于该异常的负责岗位，没有签到权限")]
        UsergroupNotInHandlingExpection = 7000013,
        /// <summary>
        /// 换型产品无效
        /// </summary>
        [Description("请选择换型产品")]
        ProductCodeInvalid = 7000014,
        /// <summary>
        /// 计划保养时间不能小于下次执行时间
        /// </summary>
        [Description("不能调整到下次执行日期之后")]
        CannotChangeToThisTime = 7000015,
        /// <summary>
        /// 存在同类型安灯但未解除
        /// </summary>
        [Description("同类型的安灯已经触发，无需重复触发！")]
        AndonExist = 7000016,
        /// <summary>
        /// 设备维修生成失败
        /// </summary>
        [Description("安灯触发失败！原因是设备维修工单创建失败！")]
        RepairDataCreateFailed = 7000017,
        /// <summary>
        /// 安灯状态机提示
        /// </summary>
        [Description("安灯当前状态请前往设备维修管理中处理")]
        AndonStatusCanNotHandle = 7000018,
        /// <summary>
        /// 设备提示
        /// </summary>
        [Description("设备当前状态请前往安灯管理中处理")]
        MachinStatusCanNotHandle = 7000019,
        /// <summary>
        /// 停机存在
        /// </summary>
        [Description("该时间范围内已存在停机记录")]
        StopMachineExist = 7000020,
        /// <summary>
        /// 父级类型错误
        /// </summary>
        [Description("父级类型与该类型不能一致")]
        ExpectionParentError = 7000021,
        /// <summary>
        /// 检查计划时间安排是否冲突
        /// </summary>
        [Description("请确认计划安排时间是否冲突")]
        PlanTimeError = 7000049,
        /// <summary>
        /// 取消的安灯已经生效 无法取消
        /// </summary>
        [Description("本条安灯已经生效，此状态下不支持删除")]
        CancleAndonFailed = 7000050,
        /// <summary>
        /// 未找到审核流程信息
        /// </summary>
        [Description("未找到审核流程信息！")]
        EsopProcessDataNotFound = 7000051,
        /// <summary>
        /// The codes jump from 7000021 to 7000049 and then run without gaps to 7000057. From
        /// 7000052 on, each member name repeats its Chinese description, some after a Latin letter,
        /// so a change to the text needs both the name and the description edited.
        /// </summary>
        [Description("按id查询失败")]
        A按id查询失败 = 7000052,
        [Description("请使用所配置的异常处理人员")]
        E请使用所配置的异常处理人员 = 7000053,
        [Description("请使用所属异常类型所配置的确认人员")]
        R请使用所属异常类型所配置的确认人员 = 7000054,
        [Description("综合错误")]
        G综合错误 = 7000055,
        /// <summary>
        /// A name made only of Chinese characters is still a valid C# identifier, because C# allows
        /// Unicode letters in names.
        /// </summary>
        [Description("必须填写产品编码")]
        必须填写产品编码 = 7000056,
        [Description("当前时间包含了上次的异常消号时间")]
        当前时间包含了上次的异常消号时间 = 7000057,
    }
    public enum TraceFileType
    {
        [Description("图片")]
        Image = 1,
        [Description("附件")]
        File = 2
    }
    /// <summary>
    /// 工单类型
    /// </summary>
    public enum Type_Status
    {
        //工单
        [Description("工单")]
        workCode = 1,
        // 料框
        [Description("料框")]
        basket = 2,

        //模具
        [Description("模具")]
        moulds = 3,

        // 箱子
        [Description("箱子")]
        box = 4,

        //机台
        [Description("设备")]
        machine = 5,
    }

    /// <summary>
    /// 刀具损坏类型 1-断刀 2-崩刃 3-磨损 4-寿命到期 5-其他原因
    /// </summary>
    public enum UninstallReason
    {
        /// <summary>
        /// UninstallReason.Broken is described as 断刀, while ToolEnum.Broken is described as 崩刃 and
        /// ToolEnum.Destroyed as 断刀. The same member name means different things in the two enums.
        /// Their numbers (1 here, 6000005 there) share no mapping, so a cast never converts one to
        /// the other.
        /// </summary>
        [Description("断刀")]
        Broken = 1,//断刀
        [Description("崩刃")]
        Damage = 2,//崩刃
        [Description("磨损")]
        Collapse = 3,//磨损
        [Description("寿命到期")]
        EndLife = 4,//寿命到期
        [Description("其他原因")]
        Other = 5//其他原因
    }

    /// <summary>
    /// SendBack is 0 and therefore the default value of UseType.
    /// </summary>
    public enum UseType
    {
        SendBack = 0,
        Use = 1,
    }

    public enum ValueCategory
    {
        [Description("单值")]
        Single = 1,
        [Description("最大值最小值")]
        Maxmin = 2
    }

    public enum ValueTypeStatus
    {
        [Description("打钩")]
        O = 1,
        [Description("填值")]
        V = 2
    }

    /// <summary>
    /// wms 枚举
    /// </summary>
    public enum WMSEnum
    {
        Business = 1,
        Customer = 2,
        generalCustomer = 3,
    }
    /// <summary>
    /// 出入库类型
    /// </summary>
    public enum WaveHouseType
    {
        /// <summary>
        /// In is 1 and Out is 2, the reverse of StockCategory.
        /// </summary>
        In = 1,
        Out = 2,
    }
    public enum WaveHousingState
    {
        [Description("待审核")]
        Waiting = 1,
        [Description("审核通过")]
        Checked = 2,
        [Description("审核未通过")]
        Failed = 3,
        [Description("入库中")]
        WaveHousing = 4,
        [Description("入库完成")]
        Finish = 5,
        [Description("出库中")]
        WaveHousingOut = 6,
        [Description("出库完成")]
        WaveHousingOutFinish = 7,
        /// <summary>
        /// Values 1–8 are consecutive. A filter such as state &lt;= Finish (5) also takes in
        /// Waiting, Checked and Failed, and state &lt; Deleted excludes only Deleted.
        /// </summary>
        [Description("删除")]
        Deleted = 8
    }
    /// <summary>
    /// 出入库单据类型
    /// </summary>
    public enum WaveHousingType
    {
        /// <summary>
        /// In and out kinds interleave. Values 1–3 and 7–9 are described as stock-in, and 4–6 and
        /// 10 as stock-out, so no single numeric threshold separates the directions.
        /// </summary>
        [Description("原材入库")]
        RawMaterial = 1,
        [Description("生产入库")]
        Production = 2,
        [Description("其他入库")]
        Other = 3,
        [Description("生产领料")]
        ProductionOut = 4,
        [Description("销售出货")]
        SalesOut = 5,
        [Description("其他出库")]
        OtherOut = 6,
        [Description("整刀入库")]
        WholeToolIn = 7,
        [Description("采购入库")]
        Purchase = 8,
        [Description("回收入库")]
        Recycling = 9,
        [Description("领用出库")]
        UseOut = 10,
    }
    /// <summary>
    /// 操作类型  分为 报工 首检 巡检 完工检 全检
    /// </summary>
    public enum WoType
    {
        /// <summary>
        /// Report is 0 and so the default. The four inspection kinds occupy 1–4.
        /// </summary>
        [Description("报工")]
        Report = 0,
        [Description("首检")]
        First = 1,
        [Description("巡检")]
        Round = 2,
        [Description("完工检")]
        Complate = 3,
        [Description("全检")]
        Full = 4
    }

    /// <summary>
    /// 维修类型
    /// </summary>
    public enum WorkCode_Type
    {
        [Description("应急维修")]
        Repair = 1,
        [Description("事后维修")]
        afterRepair = 2,
        [Description("计划维修")]
        PlanRepair = 3,
        [Description("计划维护")]
        PlanMaintain = 4,
    }

    /// <summary>
    /// 工单状态
    /// </summary>
    public enum WorkorderCategory_Status
    {
        [Description("成品")]
        Finished = 1,
        [Description("半成品")]
        Unfinished = 2,
        [Description("返工")]
        Rework = 3
    }

    // Tlm 工单解绑类型枚举
    public enum WorkorderFunction_Status
    {
        /// <summary>
        /// The blank line after each attribute does not detach it, so each Description still
        /// applies to the member below. These descriptions are English text, unlike most in this
        /// file.
        /// </summary>
        [Description("Delete BoxID")]

        DeleteBoxID = 1,

        [Description("Delete CarID")]

        DeleteCarID = 2,

        [Description("Delete Battery")]

        DeleteBattery = 3,

        [Description("Delete HDD")]

        DeleteHDD = 4
    }

    /// <summary>
    /// Upload is 0, the default for an unassigned actionType.
    /// </summary>
    public enum actionType
    {
        Upload = 0,
        Download = 1,
        Delete = 2
    }


    /// <summary>
    /// 管理模式
    /// </summary>
    public enum managemodel
    {
        [Description("批次")]
        Batch = 1,
        [Description("序号")]
        No = 2,
        [Description("批量")]
        Group = 3
    }

    /// <summary>
    /// 程序类型
    /// </summary>
    public enum progromType
    {
        [Description("主程序")]
        Main = 1,
        [Description("子程序")]
        Son = 2
    }
    /// <summary>
    /// 追溯类型 1-入库追溯 2-出库追溯
    /// </summary>
    public enum traceType
    {
        /// <summary>
        /// Values run from 1 to 9. The allocation pair puts receive (8) before send (9), the
        /// reverse of the in-then-out order at 1 and 2.
        /// </summary>
        [Description("入库")]
        WaveHousing = 1,
        [Description("出库")]
        WaveHousingOut = 2,
        [Description("领用")]
        Use = 3,
        [Description("归还")]
        Return = 4,
        [Description("库内位置变更")]
        LocationChange = 5,
        [Description("库存调整")]
        StockChange = 6,
        [Description("盘点")]
        Check = 7,
        [Description("调拨接收")]
        AllocationReceive = 8,
        [Description("调拨发出")]
        Allocation = 9

    }
    /// <summary>
    /// Codes in the 6000000 band run consecutively from 6000000 to 6000025. CoefficentError sits
    /// apart at 6000126, so a range check over 6000000–6000025 misses it.
    /// </summary>
    public enum ToolEnum
    {
        /// <summary>
        /// 配置加载失败
        /// </summary>
        [Description("Tools服务配置加载失败")]
        LoadCfgFail = 6000000,
        /// <summary>
        /// Consul注册失败
        /// </summary>
        [Description("Tools服务注册Consul失败")]
        RegConsulFail = 6000001,
        /// <summary>
        /// 获得当前高频特征异常
        /// </summary>
        [Description("质量异常")]
        Quality = 6000002,
        /// <summary>
        /// 计数寿命到
        /// </summary>
        [Description("计数寿命到")]
        ToolDieLine = 6000003,
        /// <summary>
        /// 磨损
        /// </summary>
        [Description("磨损过度")]
        Wear = 6000004,
        /// <summary>
        /// 崩刃
        /// </summary>
        [Description("崩刃")]
        Broken = 6000005,
        /// <summary>
        /// 断刀
        /// </summary>
        [Description("断刀")]
        Destroyed = 6000006,
        /// <summary>
        /// 没有当前选项
        /// </summary>
        [Description("无此选项")]
        NoItem = 6000007,
        /// <summary>
        /// 价格范围错误
        /// </summary>
        [Description("单价范围起始不能大于结束")]
        PriceRangeError = 6000008,
        /// <summary>
        /// 无符合条件的数据
        /// </summary>
        [Description("无符合条件的原始数据")]
        NoData = 6000009,
        /// <summary>
        /// 无法连接mongodb数据库
        /// </summary>
        [Description("无法连接mongodb数据库")]
        CanNotConnectToMongoDB = 6000010,
        /// <summary>
        /// 当前程序号未被监控
        /// </summary>
        [Description("当前程序号未被监控")]
        TheProgramNotMonite = 6000011,
        /// <summary>
        /// 当前设备管理模板无包络线
        /// </summary>
        [Description("未给当前监控对象训练包络线")]
        NotTranining = 6000012,
        /// <summary>
        /// 步骤号异常
        /// </summary>
        [Description("步骤号异常")]
        ErrorStepNumber = 6000013,
        /// <summary>
        /// 当前无时域数据
        /// </summary>
        [Description("当前无信号")]
        NoSignal = 6000014,
        /// <summary>
        /// 未知错误
        /// </summary>
        [Description("未知错误,错误代码")]
        Error = 6000015,
        /// <summary>
        /// 当前工厂计算CNC运行状态数据为空请检查CNC-RUNNING-STATE服务是否启动
        /// </summary>
        [Description("设备运行状态数据为空 请检查Job是否运行")]
        CNCSateNull = 6000016,
        /// <summary>
        /// 未完成第一把刀加工
        /// </summary>
        [Description("当前运行非加工程序")]
        NoProcessProgram = 6000017,
        /// <summary>
        /// 没加工周期加甄
        /// </summary>
        [Description("无加工记录")]
        CurrCycleLoad = 6000018,
        /// <summary>
        /// 没定义额定寿命
        /// </summary>
        [Description("没定义额定寿命")]
        RatedLife = 6000019,
        /// <summary>
        /// 调用计算脚本失败
        /// </summary>
        [Description("调用计算脚本失败")]
        CallRserverErro = 6000020,
        /// <summary>
        /// 生命系数更新失败
        /// </summary>
        [Description("时间范围内无有效数据")]
        BLXUpdateFalse = 6000021,
        /// <summary>
        /// 获取hbase原始数据失败
        /// </summary>
        [Description("获取原始数据失败")]
        ErrorPullHBase = 6000022,
        /// <summary>
        /// 无完整加工周期工件
        /// </summary>
        [Description("选定条件下无完整加工周期工件")]
        NoWorkPiece = 6000023,
        /// <summary>
        /// 获取hbase原始数据超时
        /// </summary>
        [Description("获取原始数据超时")]
        HBTimeOut = 6000024,
        /// <summary>
        /// 该时间段存在其他标定
        /// </summary>
        [Description("该时间内已存在其他标定")]
        ExitsTypeMark = 6000025,
        /// <summary>
        /// 寿命系数大于1
        /// </summary>
        [Description("寿命系数大于1")]
        CoefficentError = 6000126
    }

}
