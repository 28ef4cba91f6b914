/*
 * Defines the numeric result codes the middle layer uses for request failures, each tied to a
 * Chinese user message through System.ComponentModel's DescriptionAttribute. Every member sets its
 * value explicitly, from 9000000 for the first up to 9000492 for the last, so a member's number
 * depends on its initialiser and not on where it sits. The enum holds no lookup logic, so code
 * that wants a member's text has to read the attribute from the member's field by reflection.
 * Several members share the same message text, so only the number tells them apart.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// No underlying type is declared, so the values are int; the largest, 9000492, is well inside
    /// int's range. default(RequestEnum) is 0, which matches no member and has no Description, so
    /// an unset field of this type yields no message. Casting any int to RequestEnum compiles and
    /// succeeds, so Enum.IsDefined is the way to tell a real code from an unnamed value.
    /// </summary>
    public enum RequestEnum
    {
        /// <summary>
        /// 邮箱为空
        /// </summary>
        [Description("邮箱不能为空")]
        EmailIsEmpty = 9000000,
        /// <summary>
        /// Message: Id cannot be empty. Its value comes from its own initialiser, so inserting a
        /// member above it would not renumber it or any code already sent to clients.
        /// </summary>
        [Description("Id不能为空")]
        IdIsEmpty = 9000001,
        /// <summary>
        /// Message: name cannot be empty. NameHasExist (9000059) covers the duplicate-name case.
        /// Most members follow one of the suffix patterns IsEmpty, NotNull, NotFound or HasExist.
        /// </summary>
        [Description("名称不能为空")]
        NameIsEmpty = 9000002,
        [Description("描述不能为空")]
        DescriptionIsEmpty = 9000003,
        [Description("标题不能为空")]
        TitleIsEmpty = 9000004,
        /// <summary>
        /// Message: mobile number cannot be empty. MobileHasExist (9000061) is its duplicate
        /// counterpart.
        /// </summary>
        [Description("手机号不能为空")]
        MobileIsEmpty = 9000005,
        [Description("工号不能为空")]
        WorkCodeIsEmpty = 9000006,
        [Description("密码不能为空")]
        PasswordIsEmpty = 9000007,
        /// <summary>
        /// The message names the fixed asset number rather than a generic code. CodeHasExist
        /// (9000081) carries the duplicate case for the same field.
        /// </summary>
        [Description("固定资产编号不能为空")]
        CodeIsEmpty = 9000008,
        [Description("省份代码不能为空")]
        ProvinceCodeIsEmpty = 9000009,
        [Description("城市代码不能为空")]
        CityCodeIsEmpty = 9000010,
        /// <summary>
        /// Message: company not found. CompanyIdIsEmpty (9000066) covers a missing company id,
        /// which is a different failure.
        /// </summary>
        [Description("企业未找到")]
        CompanyNotFound = 9000011,
        [Description("中文名称不能为空")]
        ChinesenameIsEmpty = 9000012,
        [Description("中文拼音不能为空")]
        ChinesepinyinIsEmpty = 9000013,
        [Description("省份不能为空")]
        ProvinceIsEmpty = 9000014,
        [Description("详细地址不能为空")]
        DetailaddressIsEmpty = 9000015,
        [Description("行业一级不能为空")]
        IndustryFirstIsEmpty = 9000016,
        [Description("行业二级不能为空")]
        IndustrySecondIsEmpty = 9000017,
        /// <summary>
        /// The text says the mobile phone (手机) cannot be empty. MobileNotNull (9000184) has exactly
        /// the same text, so a client sees one message for either code.
        /// </summary>
        [Description("手机不能为空")]
        TelephoneIsEmpty = 9000018,
        /// <summary>
        /// Its text is identical to EmailIsEmpty (9000000). Code that maps message text back to a
        /// member would match both, so the number is the reliable key.
        /// </summary>
        [Description("邮箱不能为空")]
        CompanyEmailIsEmpty = 9000019,
        [Description("联系人不能为空")]
        ContactIsEmpty = 9000020,
        [Description("项目未找到")]
        ProjectNotFound = 9000021,
        [Description("层级未找到")]
        LevelNotFound = 9000022,
        [Description("层级标题不能为空")]
        LevelTitleIsEmpty = 9000023,
        [Description("产品图纸号不能为空")]
        DrawingcodeIsEmpty = 9000024,
        /// <summary>
        /// Message: user already exists. UserNotFound (9000036) and UserNotExists (9000491) are the
        /// not-found counterparts, with texts "user not found" and "person not found".
        /// </summary>
        [Description("用户已存在")]
        UserIsExist = 9000025,
        [Description("部门已存在")]
        SectionHasExist = 9000026,
        [Description("项目名称已存在")]
        ProjectIsExist = 9000027,
        [Description("项目类型未找到")]
        ProjectTypeNotFound = 9000028,
        [Description("项目层级未找到")]
        ProjectLevelNotFound = 9000029,
        [Description("角色未找到")]
        RoleNotFound = 9000030,
        /// <summary>
        /// Message: permission not found. UserPowerIsEmpty (9000032) is the empty-value case and
        /// ParnetPowerIsEmpty (9000033) the empty-parent case.
        /// </summary>
        [Description("权限未找到")]
        UserPowerIsNotFound = 9000031,
        [Description("权限值为空")]
        UserPowerIsEmpty = 9000032,
        [Description("父级权限为空")]
        ParnetPowerIsEmpty = 9000033,
        [Description("岗位未找到")]
        UserGroupNotFound = 9000034,
        [Description("部门未找到")]
        SectionNotFound = 9000035,
        [Description("用户未找到")]
        UserNotFound = 9000036,
        [Description("项目用户未找到")]
        ProjectUserNotFound = 9000037,
        [Description("部门层级未找到")]
        LevelSectionNotFound = 9000038,
        [Description("设备未找到")]
        MachineNotFound = 9000039,
        [Description("设备类型未找到")]
        MachineTypeNotFound = 9000040,
        [Description("产品未找到")]
        ProductNotFound = 9000041,
        [Description("备件类型未找到")]
        SparepartTypeNotFound = 9000042,
        /// <summary>
        /// Message: username cannot be empty. Password_NotNull (9000044) has the same text as
        /// PasswordIsEmpty (9000007), so both password codes show the same message.
        /// </summary>
        [Description("用户名不能为空")]
        Username_NotNull = 9000043,
        [Description("密码不能为空")]
        Password_NotNull = 9000044,

        /// <summary>
        /// Message: department Id cannot be empty. SectionIsEmpty (9000103) asks the user to choose
        /// a department instead.
        /// </summary>
        [Description("部门Id不能为空")]
        SectionIDNotNull = 9000045,
        [Description("用户组Id不能为空")]
        UserGroupidIDNull = 9000046,
        /// <summary>
        /// Message: time period cannot be empty.
        /// </summary>
        [Description("时间段不能为空")]
        TimeSpanNotNull = 9000047,
        [Description("设备Id不能为空")]
        MachineIDNotNull = 9000048,
        [Description("程序号不能为空")]
        ProgramNoNotNull = 9000049,
        /// <summary>
        /// Despite the Spindle name, the text says tool name cannot be empty. This matches
        /// ToolNameNotNull (9000088) word for word. SpindleNameIsEmpty (9000110) carries the
        /// spindle-number message.
        /// </summary>
        [Description("刀具名称不能为空")]
        SpindleNameNotNull = 9000050,
        [Description("刀位不能为空")]
        CutterLocationNameNotNull = 9000051,
        [Description("报警时间不能为空")]
        AlarmTimeNotNull = 9000052,
        /// <summary>
        /// Message: import failed. ExportFailed (9000065) is its counterpart, and
        /// LocationImportFormatError (9000204) reports a bad storage-location import format.
        /// </summary>
        [Description("导入失败")]
        ImportFailed = 9000053,
        /// <summary>
        /// The text asks the user to pick an x and a y axis. It is a prompt rather than a field
        /// error.
        /// </summary>
        [Description("请选择x,y轴")]
        XORYNotNull = 9000054,
        /// <summary>
        /// 开始时间不能为空
        /// </summary>
        [Description("开始时间不能为空")]
        StartTimeNotNull = 9000055,
        /// <summary>
        /// 结束时间不能为空
        /// </summary>
        [Description("结束时间不能为空")]
        EndTimeNotNull = 9000056,
        /// <summary>
        /// The text says the start time must be earlier than the end time. Read literally, a start
        /// equal to the end does not meet this wording either, while the member name describes only
        /// the start-after-end case.
        /// </summary>
        [Description("开始时间必须小于结束时间")]
        StartTimeGtEndTime = 9000057,
        /// <summary>
        /// Message: title already exists. TitleIsEmpty (9000004) is the empty counterpart.
        /// </summary>
        [Description("标题已存在")]
        TitleHasExist = 9000058,
        [Description("名称已存在")]
        NameHasExist = 9000059,
        /// <summary>
        /// Message: work number already exists. WorkCodeIsEmpty (9000006) is the empty counterpart.
        /// </summary>
        [Description("工号已存在")]
        WorkcodeHasExist = 9000060,
        [Description("手机号已存在")]
        MobileHasExist = 9000061,
        /// <summary>
        /// 项目层级存在对应产线时无法删除
        /// </summary>
        [Description("所选项目层级已添加对应产线层级，不能清空")]
        ProjectLevelCannotDelete = 9000062,

        /// <summary>
        /// 添加用户自定义字段失败
        /// </summary>
        [Description("添加用户字段失败")]
        AddProjectUserKeyValueFailed = 9000063,

        /// <summary>
        /// 层级未找到
        /// </summary>
        [Description("层次未找到")]
        LevelIsEmpty = 9000064,
        /// <summary>
        /// Message: export failed.
        /// </summary>
        [Description("导出失败")]
        ExportFailed = 9000065,
        /// <summary>
        /// 企业ID不能为空
        /// </summary>
        [Description("企业不能为空")]
        CompanyIdIsEmpty = 9000066,
        /// <summary>
        /// 销售ID不能为空
        /// </summary>
        [Description("销售不能为空")]
        SalesIdIsEmpty = 9000067,
        /// <summary>
        /// 项目ID不能为空
        /// </summary>
        [Description("项目为空")]
        ProjectIdIsEmpty = 9000068,
        /// <summary>
        /// 上下班时间为空
        /// </summary>
        [Description("上下班时间不能为空")]
        ShiftIsEmpty = 9000069,
        /// <summary>
        /// 班次未找到
        /// </summary>
        [Description("班次未找到")]
        ShiftNotFound = 9000070,
        /// <summary>
        /// 班组未找到
        /// </summary>
        [Description("组别未找到")]
        ProjectGroupNotFound = 9000071,
        /// <summary>
        /// 无法删除班组自定义字段
        /// </summary>
        [Description("删除用户设置字段失败")]
        DeleteProjectUserKeyValueFailed = 9000072,
        /// <summary>
        /// 班组自定义字段不能为空
        /// </summary>
        [Description("用户设置字段不能为空")]
        ProjectUserKeyValueIsEmpty = 9000073,
        /// <summary>
        /// 班组自定义字段重复
        /// </summary>
        [Description("已存在相同的用户设置字段")]
        ProjectUserKeyValueHasExist = 9000074,
        /// <summary>
        /// 用户组字段不能为空
        /// </summary>
        [Description("岗位设置字段不能为空")]
        UserGroupKeyValueIsEmpty = 9000075,
        /// <summary>
        /// 用户组字段重复
        /// </summary>
        [Description("已存在相同的岗位设置字段")]
        UserGroupKeyValueHasExist = 9000076,
        /// <summary>
        /// 班次时间为空
        /// </summary>
        [Description("班次时间为空")]
        ShiftTimeEmpty = 9000077,
        /// <summary>
        /// 排班时，选择的部门未绑定角色
        /// </summary>
        [Description("该用户组尚未绑定用户角色")]
        SectionRoleIdIsEmpty = 9000078,
        /// <summary>
        /// 工位已绑定设备
        /// </summary>
        [Description("此工位已绑定设备")]
        SectionMachineHasExist = 9000079,
        /// <summary>
        /// 工位没有绑定设备
        /// </summary>
        [Description("该工位没有绑定设备")]
        SectionMachineNull = 9000080,
        /// <summary>
        /// 固定资产编号重复
        /// </summary>
        [Description("固定资产编号已存在")]
        CodeHasExist = 9000081,
        /// <summary>
        /// 添加设备类型时未指定type
        /// </summary>
        [Description("设备类型不能为空")]
        TypeIsEmpty = 9000082,
        /// <summary>
        /// 添加组别时未添加组数据
        /// </summary>
        [Description("至少添加一条组别")]
        GroupsNotFound = 9000083,
        /// <summary>
        /// 当前时间段没有用户信息
        /// </summary>
        [Description("该层级的班次未查到人员")]
        LevelUsersNotFound = 9000084,
        /// <summary>
        /// 程序号类型不能为空
        /// </summary>
        [Description("程序号类型不能为空")]
        ProgramTypeNotNull = 9000085,
        /// <summary>
        /// 设备名称不能为空
        /// </summary>
        [Description("设备名称不能为空")]
        MachineNameNotNull = 9000086,
        /// <summary>
        /// 设备代码不能为空
        /// </summary>
        [Description("设备代码不能为空")]
        MachineCodeNotNull = 9000087,
        /// <summary>
        /// 刀具名称不能为空
        /// </summary>
        [Description("刀具名称不能为空")]
        ToolNameNotNull = 9000088,
        /// <summary>
        /// 刀具图纸号不能为空
        /// </summary>
        [Description("刀具图纸号不能为空")]
        DrawingCodeNotNull = 9000089,
        /// <summary>
        /// 供应商不能为空
        /// </summary>
        [Description("供应商不能为空")]
        SupplierNotNull = 9000090,
        /// <summary>
        /// 额定寿命不能为空
        /// </summary>
        [Description("额定寿命不能为空")]
        RatedLifeNotNull = 9000091,
        /// <summary>
        /// 新刀已使用寿命不能为空
        /// </summary>
        [Description("新刀已使用寿命不能为空")]
        ResidualLifeNotNull = 9000092,
        /// <summary>
        /// 旧刀剩余寿命不能为空
        /// </summary>
        [Description("旧刀剩余寿命不能为空")]
        SurplusLifeNotNull = 9000093,
        /// <summary>
        /// 更换时间不能为空
        /// </summary>
        [Description("更换时间不能为空")]
        ChangeTimeNotNull = 9000094,
        /// <summary>
        /// 更换原因不能为空
        /// </summary>
        [Description("更换原因不能为空")]
        ChangeReasonNotNull = 9000095,
        /// <summary>
        /// 产品图纸号已存在
        /// </summary>
        [Description("产品图纸号已存在")]
        DrawingCodeHasExist = 9000096,
        /// <summary>
        /// 提交的时间段有冲突
        /// </summary>
        [Description("提交的时间段有冲突")]
        ShiftTimeRangeError=9000097,

        /// <summary>
        /// 时间段与数据库数据冲突
        /// </summary>
        [Description("时间段与数据库数据冲突")]
        ShiftTimeRangeErrorInDb = 9000098,
        /// <summary>
        /// 当前时间段没有用户信息
        /// </summary>
        [Description("该层级的班次未查到人员")]
        LevelShiftUserNotFound = 9000099,
        /// <summary>
        /// 负载实时监控报表参数不正确
        /// </summary>
        [Description("负载实时监控报表参数不正确")]
        EchartDataParameterError = 9000100,
        /// <summary>
        /// 设备类型子级未找到
        /// </summary>
        [Description("设备类型子级未找到")]
        MachineChildTypeNotFound = 9000101,
        /// <summary>
        /// 设备类型名称不能为空
        /// </summary>
        [Description("设备类型名称不能为空")]
        MachineTypeNameIsEmpty = 9000102,
        /// <summary>
        /// 未选择部门
        /// </summary>
        [Description("请选择部门")]
        SectionIsEmpty = 9000103,

        /// <summary>
        /// 标签管理相关
        /// </summary>
        [Description("字段名不能为空")]
        FieleNameIsEmpty=9000104,
        /// <summary>
        /// Message: tag text exceeds the length limit. The text gives no number, unlike
        /// ParamLengthTooLong (9000240), which states 100 characters.
        /// </summary>
        [Description("标签字数超过限制")]
        FlagLengthLimited = 9000105,

        /// <summary>
        /// 主轴编号不能为空
        /// </summary>
        [Description("主轴编号不能为空")]
        SpindleIDNotNull = 9000106,
        /// <summary>
        /// 包络线ID不能为空
        /// </summary>
        [Description("包络线id不能为空")]
        BLXIDNotNull = 9000107,
        /// <summary>
        /// 刀具类型
        /// </summary>
        [Description("刀具类型不能为空")]
        Cutter_typeNotNull = 9000108,
        /// <summary>
        /// 刀位号
        /// </summary>
        [Description("刀位Id不能为空")]
        Cutter_location_idNotNull = 9000109,
        /// <summary>
        /// 主轴号
        /// </summary>
        [Description("主轴号不能为空")]
        SpindleNameIsEmpty = 9000110,
        /// <summary>
        /// 刀具未找到
        /// </summary>
        [Description("刀具未找到")]
        ToolNotFound = 9000111,
        /// <summary>
        /// 刀具已使用数未找到
        /// </summary>
        [Description("刀具已使用数未找到")]
        ToolUsageNotFound = 9000112,
        /// <summary>
        /// 组合名字不能为空
        /// </summary>
        [Description("组合名称不能为空")]
        CombTitleIsEmpty = 9000113,
        /// <summary>
        /// 时长不能为空
        /// </summary>
        [Description("时长不能为空")]
        CycleIsEmpty = 9000114,
        /// <summary>
        /// 页面未找到
        /// </summary>
        [Description("页面未找到")]
        PageNotFound = 9000115,
        /// <summary>
        /// 用户id不能为空
        /// </summary>
        [Description("用户id不能为空")]
        MIDNotFound = 9000116,
        /// <summary>
        /// 未选择权限
        /// </summary>
        [Description("请选择权限")]
        SelectNoPower = 9000117,
        /// <summary>
        /// 无权限
        /// </summary>
        [Description("无权限")]
        NoPermission = 9000118,
        /// <summary>
        /// 数据已存在
        /// </summary>
        [Description("数据已存在")]
        DataExist = 9000119,
        /// <summary>
        /// 权限记录ID不能为空
        /// </summary>
        [Description("权限记录ID不能为空")]
        PowerIDNotFound = 9000120,

        /// <summary>
        /// 简码已存在
        /// </summary>
        [Description("简码已存在")]
        TcodeHasExist = 9000121,

        /// <summary>
        /// 简码类型错误
        /// </summary>
        [Description("简码必须是两位的数字或字母")]
        TcodeTypeError = 9000122,
        /// <summary>
        /// 文件类型错误
        /// </summary>
        [Description("请添加txt,eia,mpf,min,spf,cnc,nc,prg,dwg,zip,jpg,eng类型的文件")]
        ErrorFileType = 9000123,
        /// <summary>
        /// 文件数量错误
        /// </summary>
        [Description("上传文件数量错误")]
        ErrorFileCount = 9000124,
        /// <summary>
        /// The text says only "type cannot be empty" and never mentions time.
        /// </summary>
        [Description("类型不能为空")]
        TimeTypeIsEmpty = 9000125,
        [Description("创建人不能为空")]
        FounderIsEmpty = 9000126,
        /// <summary>
        /// Same text as StartTimeNotNull (9000055). EndTimeIsEmpty below likewise repeats
        /// EndTimeNotNull (9000056), so each pair shows identical messages.
        /// </summary>
        [Description("开始时间不能为空")]
        StartTimeIsEmpty = 9000127,
        [Description("结束时间不能为空")]
        EndTimeIsEmpty = 9000128,
        [Description("产品名称不能为空")]
        ProductNameIsEmpty = 9000129,
        /// <summary>
        /// This code and the three that follow are phrased as requests to fill in a fault field:
        /// code, content, reason and solution in that order.
        /// </summary>
        [Description("请填写故障编码")]
        FaultCodeIsEmpty = 9000130,
        [Description("请填写故障内容")]
        FaultContentIsEmpty = 9000131,
        [Description("请填写故障原因")]
        FaultReasonIsEmpty = 9000132,
        [Description("请填写解决方法")]
        FaultSolutionIsEmpty = 9000133,
        /// <summary>
        /// Message: working mode cannot be empty. SelectMachineTypeRepeat (9000471) and the two
        /// ParentSelectMachineType codes also speak of working modes in their texts.
        /// </summary>
        [Description("工作模式不能为空")]
        WorkingModeIsEmpty = 9000134,
        /// <summary>
        /// Message: no alarm email has been set. The four codes from 9000143 cover the individual
        /// fields of the mail setup.
        /// </summary>
        [Description("未设置报警邮箱")]
        EmailNotFound = 9000135,
        /// <summary>
        /// A generic request to fill in the required options. It carries no field name, unlike the
        /// per-field IsEmpty codes.
        /// </summary>
        [Description("请输入必填选项")]
        ParameterMiss = 9000136,
        [Description("程序编号不能为空")]
        ProgramidNotNull = 9000137,
        [Description("文件路径不能为空")]
        File_urlNotNull = 9000138,
        [Description("文件大小不能为空")]
        File_sizeNotNull = 9000139,
        [Description("产品编号不能为空")]
        ProductidNotNull = 9000140,
        [Description("审核人员编号不能为空")]
        CheckmidNotNull = 9000141,
        [Description("审核备注不能为空")]
        CreateremarkNotNull = 9000142,
        /// <summary>
        /// This code and the next three cover mail settings: sender address, server address, sender
        /// authorization code, then recipient address. The First prefix marks the sending side and
        /// Second the receiving side.
        /// </summary>
        [Description("发件邮箱不能为空")]
        FirstEmailIsEmpty = 9000143,
        [Description("服务器地址不能为空")]
        FirstHostIsEmpty = 9000144,
        [Description("发件授权码不能为空")]
        FirstPasswordIsEmpty = 9000145,
        [Description("收件邮箱不能为空")]
        SecondEmailIsEmpty = 9000146,
        /// <summary>
        /// Message: file path is wrong. File_urlNotNull (9000138) is the empty-path case.
        /// </summary>
        [Description("文件路径错误")]
        ErrorFilePath = 9000147,
        [Description("产品图纸号不存在")]
        ProductDrawingCodeNotFound = 9000148,

        /// <summary>
        /// This code and the four after it report failures of device program operations: upload,
        /// list retrieval, info retrieval, download and delete.
        /// </summary>
        [Description("设备程序上传失败")]
        UploadError = 9000149,
        [Description("获取设备程序失败")]
        GetProgramListFailed = 9000150,

        [Description("获取设备程序信息失败")]
        GetProgramFailed = 9000151,
        [Description("设备程序下载失败")]
        DownloadError = 9000152,
        [Description("设备程序删除失败")]
        DeleteError=9000153,
        /// <summary>
        /// The text says only the lowest-level category may receive materials. OnlyLastLevelCanBind
        /// (9000411) gives a similar rule for binding.
        /// </summary>
        [Description("只能添加最底层类别")]
        AddMaterialsTypeIdError=9000154,
        /// <summary>
        /// Generic parameter error. InputValueError (9000359) and ParameterMiss (9000136) carry
        /// close but distinct texts.
        /// </summary>
        [Description("参数错误")]
        ParameterError=9000155,
        [Description("请先选择组合")]
        CobboxIdIsEmpty = 9000156,
        /// <summary>
        /// Message: RService configuration error. The next two codes report failure and abnormality
        /// when getting load history records.
        /// </summary>
        [Description("RService配置错误")]
        RServiceConfigError = 9000157,

        [Description("获取负载历史记录失败")]
        RServicePlotHuandaoFailed = 9000158,
        [Description("负载历史记录异常")]
        RServicePlotHuandaoError = 9000159,
        /// <summary>
        /// Message: device type cannot be empty. TypeIsEmpty (9000082) has the same text, and
        /// MachineTypeNameIsEmpty (9000102) covers the type's name.
        /// </summary>
        [Description("设备类型不能为空")]
        MachineTypeNull = 9000160,
        [Description("该设备不支持此功能")]
        DeviceNotSupport = 9000161,
        [Description("该设备不存在")]
        MachineNotExist = 9000162,
        [Description("设备类型错误")]
        AttributeError = 9000163,
        /// <summary>
        /// The text states a fixed limit of five levels for material categories. If the depth rule
        /// changes, this message has to change with it.
        /// </summary>
        [Description("物料类别最多五层")]
        MaterialTypeLevelError = 9000164,
        [Description("品名已存在")]
        MaterialNameExist= 9000165,

        /// <summary>
        /// Message: part number already exists. PartNoIsExist (9000343) repeats this text exactly.
        /// </summary>
        [Description("料号已存在")]
        MaterialPnExist = 9000166,

        [Description("产品编号已存在")]
        ProductidExist = 9000167,

        /// <summary>
        /// The hyphen-joined text lists the fields of a combined uniqueness key: product number,
        /// line, station and result. The next code drops the product number from that key.
        /// </summary>
        [Description("产品编号-产线-工站-结果已存在")]
        RoutingInExist = 9000168,
        [Description("产线-工站-结果已存在")]
        RoutingOutExist = 9000169,
        [Description("状态已存在")]
        RoutingOutStatusExist = 9000170,
        [Description("产品结构清单不存在此物料")]
        ProductStructurePnNotExist=9000171,
        [Description("类别名称不能为空")]
        MaterislTypeIsEmpty=9000172,
        [Description("简码不能为空")]
        TcodeIsEmpty = 9000173,
        [Description("先进先出级别不能为空")]
        PriorityIsEmpty=9000174,
        [Description("该设备和产品标准节拍尚未配置")]
        CycleTimeNotFound = 9000175,
        /// <summary>
        /// Message: page number is wrong. PageSizeError (9000177) covers a bad page size.
        /// </summary>
        [Description("页码错误")]
        PageError = 9000176,
        [Description("页记录大小错误")]
        PageSizeError = 9000177,
        [Description("供应商类别不能为空")]
        TypeIDNotNull = 9000178,
        /// <summary>
        /// Same text as SupplierNotNull (9000090), "supplier cannot be empty". TypeIDNotNull
        /// (9000178) is about the supplier category.
        /// </summary>
        [Description("供应商不能为空")]
        BusinessNameNotNull = 9000179,
        [Description("公司名称不能为空")]
        CompanyNameNotNull = 9000180,
        [Description("公司地址不能为空")]
        AddressNotNull = 9000181,
        /// <summary>
        /// Same text as ContactIsEmpty (9000020), "contact cannot be empty".
        /// </summary>
        [Description("联系人不能为空")]
        ContractNotNull = 9000182,
        [Description("电话不能为空")]
        PhoneNotNull = 9000183,
        [Description("手机不能为空")]
        MobileNotNull = 9000184,
        [Description("客户类型不能为空")]
        BusinessTypeNotNull = 9000185,
        [Description("客户类型错误")]
        BusinessTypeError = 9000186,
        /// <summary>
        /// Although named for a city, the text says the category name choice is wrong.
        /// </summary>
        [Description("类别名称选择错误")]
        CityError = 9000187,
        [Description("记录id不能为空")]
        IDNotNull = 9000188,
        [Description("备件编号不能为空")]
        SparepartCodeIsEmpty = 9000189,
        [Description("最高库存不能为空")]
        MaxStockIsEmpty = 9000190,
        [Description("最低库存不能为空")]
        MinStockIsEmpty = 9000191,
        [Description("库存位置不能为空")]
        StockLocationIsEmpty = 9000192,
        [Description("备件负责人不能为空")]
        StockReportUserIsEmpty = 9000193,
        /// <summary>
        /// The text says the repair report time cannot be later than the present time. A time equal
        /// to now does not break this wording.
        /// </summary>
        [Description("报修时间不能大于现在时间")]
        RepairTimeError = 9000194,
        [Description("仓库类别不能为空")]
        StorageIDNotNull = 9000195,
        [Description("仓库名称不能为空")]
        StorageNameNotNull = 9000196,
        [Description("仓库地址不能为空")]
        StorageAddressNotNull = 9000197,
        [Description("上级储位类别id不能为空")]
        ParentTypeIDNotNull = 9000198,
        [Description("储位类别名称不能为空")]
        LocationTypeNameNotNull = 9000199,
        /// <summary>
        /// Same text as LocationTypeNotExist (9000202), "parent storage-location category does not
        /// exist".
        /// </summary>
        [Description("上级储位类别不存在")]
        LocationPidNotExist = 9000200,
        /// <summary>
        /// The text says a storage-location category cannot be its own parent. This guards the
        /// parent chain against pointing to itself.
        /// </summary>
        [Description("上级储位类别无法为自身")]
        LocationPidCanNotBySelf = 9000201,
        [Description("上级储位类别不存在")]
        LocationTypeNotExist = 9000202,
        [Description("储位类别层次数量错误")]
        LocationCountError = 9000203,
        [Description("储位导入格式错误")]
        LocationImportFormatError = 9000204,
        /// <summary>
        /// Message: result dictionary value not configured. This code and those up to 9000216 speak
        /// of routing-flow nodes, links, stations and results.
        /// </summary>
        [Description("结果字典值未配置")]
        ResultDictNotSet = 9000205,
        [Description("工站重复")]
        StationRepeat = 9000206,
        [Description("节点没有出入站")]
        NodeNoLink = 9000207,
        [Description("节点类型值错误")]
        NodeTypeError = 9000208,
        /// <summary>
        /// The text says a rectangle node may only have a successful outbound result. The node type
        /// is named in the message itself.
        /// </summary>
        [Description("方形节点只能设置成功的出站结果")]
        RectangleNodeOnlySuccess = 9000209,
        [Description("每条线必须设置一个结果值")]
        LinkNoResult = 9000210,
        [Description("线必须连接节点")]
        LinkNoBindNode = 9000211,
        /// <summary>
        /// The text says the status values are used up and asks for more to be added in the
        /// dictionary. The pool of statuses lives outside this enum.
        /// </summary>
        [Description("状态值用完了,请去字典里添加")]
        StationStatusUseDone = 9000212,
        [Description("未找到上一站信息")]
        LastNodeIsEmpty = 9000213,
        [Description("两个出站状态不能同时到同一工站")]
        TwoLinkBindSameNode = 9000214,
        /// <summary>
        /// The text says only a failure result may lead back to the previous station.
        /// OnlyBackLastNodeCanbeFailStatus (9000284) states the reverse rule: a failure result may
        /// only be set on a link back to the previous station.
        /// </summary>
        [Description("只有失败的结果才能回到上一工站")]
        OnlyFailResultToLastNode = 9000215,
        [Description("出站数据重复")]
        RoutingOutRepeat = 9000216,
        /// <summary>
        /// Message: inbound/outbound type error. The next code narrows the text to the inbound type
        /// only.
        /// </summary>
        [Description("出入库类型错误")]
        ErrorWaveHouseType = 9000217,
        [Description("入库类型错误")]
        ErrorWaveHousingType = 9000218,
        [Description("审核结果不能为空")]
        BillCheckResultNotNull = 9000219,
        [Description("调用未指定出入库类型")]
        WaveHouseTypeNotNull = 9000220,
        [Description("仓库id不能为空")]
        WaveHouseIDNotNull = 9000221,
        [Description("物料不能为空")]
        InventoryNotNull = 9000222,
        [Description("供应商或客户id不能为空")]
        BusinessIDNotNull = 9000223,
        [Description("单号不能为空")]
        BillIDNotNull = 9000224,
        [Description("原始单号不能为空")]
        RowBillIDNotNull = 9000225,
        /// <summary>
        /// Message: quantity is filled in wrongly. CountNotNull (9000233) and CountInsufficient
        /// (9000234) cover empty and too-small quantities.
        /// </summary>
        [Description("数量填写有误")]
        CountError = 9000226,
        [Description("供应商或客户id不存在")]
        BusinessIDNotExist = 9000227,
        [Description("仓库不存在")]
        WaveHouseIDNotExist = 9000228,
        [Description("物料不存在")]
        MaterialNotExist = 9000229,
        /// <summary>
        /// The text says only "no permission for this category". It does not mention the
        /// administrator role that the member name refers to.
        /// </summary>
        [Description("没有此分类的权限")]
        ManageCatOnlyBySuperAdministrator = 9000230,
        /// <summary>
        /// Message: type error. ErrorPrintType (9000263) has the same text, so the number is the
        /// only thing that tells them apart.
        /// </summary>
        [Description("类型错误")]
        ErrorTraceType = 9000231,
        [Description("储位编号不能为空")]
        LocationIDNotNull = 9000232,
        [Description("数量不能为空")]
        CountNotNull = 9000233,
        [Description("数量不足")]
        CountInsufficient = 9000234,
        [Description("储位错误")]
        LocationError = 9000235,
        [Description("管理模式与物料不匹配")]
        ManageModeNotMatching = 9000236,
        [Description("序号已存在")]
        NoExist = 9000237,
        [Description("库存记录不存在")]
        StockNotExist = 9000238,
        [Description("使用中无法删除")]
        IsUsedNotDelete = 9000239,

        /// <summary>
        /// The text fixes the limit at 100 characters. A length check using another bound would not
        /// match this message.
        /// </summary>
        [Description("参数不能超过100个字符")]
        ParamLengthTooLong = 9000240,
        [Description("产品编号-料号-文件已存在")]
        ProductPnFileIsExist = 9000241,
        [Description("最大值最小值错误")]
        MaxMinError = 9000242,

        /// <summary>
        /// The hyphen-joined text names a five-field key: product number, part number, production
        /// line, station and item name. BookItemAddOrUpdateError drops the first two fields.
        /// </summary>
        [Description("产品编号-料号-生产线-工站-项目名称已存在")]
        OQCCheckItemAddOrUpdateError = 9000243,
        [Description("生产线-工站-项目名称已存在")]
        BookItemAddOrUpdateError = 9000244,
        [Description("SN不存在")]
        SNIsNotExist = 9000245,
        [Description("工单不存在")]
        WorkOrderIsNotExist = 9000246,
        [Description("未找到过站状态")]
        StationStatusIsEmpty = 9000247,
        [Description("工站不能为空")]
        StationIsEmpty = 9000248,
        [Description("工单号不能为空")]
        WorkOrderIsEmpty = 9000249,
        [Description("功能不能为空")]
        FunctionsIsEmpty = 9000250,
        [Description("工单号已存在")]
        WorkOrderIsExsit = 9000251,
        [Description("使用地点不能为空")]
        UseAddressNotNull = 9000252,
        [Description("序号不能为空")]
        SNEmpty = 9000253,
        /// <summary>
        /// The wording allows equal values: the minimum stock must be less than or equal to the
        /// maximum.
        /// </summary>
        [Description("最小库存必须小于等于最大库存")]
        MaxMinStockError = 9000254,
        /// <summary>
        /// Message: stock cannot be less than zero, so zero itself is allowed.
        /// FullQtyMustMoreThanZero below excludes zero for full-box quantity.
        /// </summary>
        [Description("库存不能小于零")]
        StcokNotLessThanZero = 9000255,
        [Description("满箱数量必须大于零")]
        FullQtyMustMoreThanZero = 9000256,
        [Description("上一工站不能等于工站")]
        LastStationNotEqualCurrentStation = 9000257,
        [Description("有节点没有设置工站")]
        HaveNodeNotSetStation = 9000258,
        [Description("产品编号-料号-出货地已存在")]
        ProductNoPnRegionExsit = 9000259,
        [Description("物料信息有误,单位信息为空")]
        UnitNotFound = 9000260,
        [Description("部门信息为空")]
        DepartmentNull = 9000261,
        [Description("当前状态不允许打印")]
        CanNotPrint = 9000262,
        [Description("类型错误")]
        ErrorPrintType = 9000263,
        /// <summary>
        /// Message: stock must be an integer.
        /// </summary>
        [Description("库存必须是整数")]
        StockMustBeInteger = 9000264,
        [Description("字典正在使用,不能删除和修改")]
        DictIsUsingDonotBeAlter = 9000265,
        [Description("当前状态不允许此操作")]
        ErrorState = 9000266,
        [Description("序号入库失败")]
        GenNoError = 9000267,
        [Description("批次号不存在")]
        BatchNull = 9000268,
        [Description("序号不存在")]
        NoNull = 9000269,
        [Description("保存操作详情失败")]
        SaveTraceError = 9000270,
        [Description("调用接口发生异常")]
        CallInterfaceError = 9000271,
        /// <summary>
        /// Message: the current state does not allow reversing an approval. ErrorState (9000266) is
        /// the general form of this state rule.
        /// </summary>
        [Description("当前状态不允许反审")]
        UncheckDeny = 9000272,
        [Description("库存id不能为空")]
        StockIDNotNull = 9000273,
        [Description("库存记录不属于此仓库")]
        StorageLocationNotMatch = 9000274,
        [Description("上级分类错误")]
        ParentTypeError = 9000275,
        [Description("生产线-工站-工位-设备编号已存在")]
        EquipmentPositionDataRepeat = 9000276,
        [Description("生产线-工站已存在")]
        PrinterSettingDataRepeat = 9000277,
        [Description("单据号不能为空")]
        BillCodeNotNull = 9000278,
        [Description("当前状态不允许手动完成")]
        CheckStatuError = 9000279,
        [Description("请选择子级设备类型！")]
        PleaseSelectMachineType = 9000280,
        [Description("存在未知记录编号")]
        RecordNull = 9000281,
        [Description("储位不存在")]
        LocationNull = 9000282,
        /// <summary>
        /// The text caps quantity at 1 for serial-number-managed items, so each serial number
        /// stands for one unit.
        /// </summary>
        [Description("序号管理数量不得大于1")]
        SNManageCountError = 9000283,
        [Description("只有加工失败回到上一工站才能设置失败的结果")]
        OnlyBackLastNodeCanbeFailStatus = 9000284,
        [Description("库存信息不能为空")]
        StockDataNotNull= 9000285,
        [Description("目标仓库id不能为空")]
        EndWaveHouseID = 9000286,
        [Description("物料分类或其子类正在使用,无法删除")]
        MaterialTypeUseNotDelete = 9000287,
        [Description("层数过多")]
        LevelCountError = 9000288,
        [Description("父物料不存在")]
        ParentPnNotExsit = 9000289,
        [Description("物料正在使用无法删除")]
        MaterialUseNotDelete = 9000290,
        [Description("生成单号失败")]
        GenSNError = 9000291,
        [Description("管理模式异常")]
        ErrorManageModel = 9000292,
        [Description("调出仓库错误")]
        ReceivingStorageInError = 9000293,
        [Description("接收仓库错误")]
        ReceivingStorageError = 9000294,
        [Description("所选父级未找到")]
        NoParentStorageType = 9000295,
        [Description("已存在其他子级")]
        ExistSonStorageType = 9000296,
        [Description("此层级已经存在")]
        LevelExist = 9000297,
        [Description("物料层级错误")]
        ErrorMaterialType = 9000298,
        /// <summary>
        /// Message: the transfer source and target warehouses cannot be the same.
        /// </summary>
        [Description("调拨仓与目标仓不能相同")]
        StartEndWavehouseEquals = 9000299,
        [Description("物料重复")]
        InventoryDuplicate = 9000300,
        [Description("物料与单据不匹配")]
        InventoryNotMatch = 9000301,
        [Description("层级过多")]
        StorageType2More = 9000302,
        [Description("物料错误")]
        MaterialeError = 9000303,
        [Description("sn绑定数量已经达到上限")]
        SnBindReachTheUpper = 9000304,
        /// <summary>
        /// Message: the start time of execution must fall within the planned time.
        /// </summary>
        [Description("开始执行时间必须在计划时间内")]
        PlanTimeError = 9000305,
        [Description("换算单位错误")]
        ConvertUnitError = 9000306,
        [Description("产线错误")]
        LineError = 9000307,
        [Description("工站错误")]
        StationError = 9000308,
        [Description("工位错误")]
        PositionError = 9000309,
        [Description("子物料错误")]
        SonPnError = 9000310,
        /// <summary>
        /// Message: a parent material and its child cannot be the same. SonPnExistInUploadFile and
        /// ParentPnNotExistInUploadFile report import-file problems in the same structure list.
        /// </summary>
        [Description("父物料和子物料不能相同")]
        ParentPnNotEqualSonPn = 9000311,
        [Description("子物料不存在")]
        SonPnNotExsit = 9000312,
        [Description("父物料数据在清单中不存在")]
        ParentPnNotExistInProductSture = 9000313,
        [Description("子物料数据在清单中不存在")]
        SonPnNotExistInProductSture = 9000314,
        [Description("子物料在导入文件中重复")]
        SonPnExistInUploadFile = 9000315,
        [Description("在导入文件中未找到父物料")]
        ParentPnNotExistInUploadFile = 9000316,
        [Description("未找到设备驱动")]
        NotFindDriver = 9000317,
        [Description("设备编号或名称已存在")]
        MachineCodeOrNameIsExsit = 9000318,
        [Description("结果编号已存在")]
        EventNoIsExsit = 9000319,
        [Description("结果编号未找到")]
        EventNoNotFind = 9000320,
        [Description("过站状态未找到")]
        RoutingStatusNotFind = 9000321,
        [Description("项目名称在字典中未找到")]
        ItemNameNotExsitInDict = 9000322,
        [Description("维护方式在字典中未找到")]
        CheckTypeNotExsitInDict = 9000323,
        [Description("出货地在字典中未找到")]
        RegionNotExsitInDict = 9000324,
        /// <summary>
        /// The text lists the accepted codes in place: 1 for check-to-confirm type and 2 for
        /// numeric-record type. Any other value falls under this message.
        /// </summary>
        [Description("1->勾选确定型；2->数值记录型 值错误")]
        PlanValueTypeError = 9000325,
        [Description("上下限错误")]
        UpperLowerError= 9000326,
        /// <summary>
        /// The text names three cycle choices: always run, date range, or count. It reports a value
        /// outside those.
        /// </summary>
        [Description("一直执行/日期范围/次数 值错误")]
        InstructionCycleError= 9000327,
        [Description("开始执行时间 值错误")]
        StartInstructTimeError= 9000328,
        [Description("待修改的字段名称不能为空")]
        KeyNotNull = 9000329,
        [Description("值不能为空")]
        ValueNotNull = 9000330,
        [Description("值类型错误")]
        ValueError = 9000331,
        [Description("类别编码已存在")]
        CategoryCodeIsExist = 9000332,
        [Description("类别名称已存在")]
        CategoryNameIsExist = 9000333,
        [Description("编号已存在")]
        NumberIsExist = 9000334,
        [Description("更新库存失败")]
        SyncStockError = 9000335,
        [Description("该工艺清单已存在")]
        TechnologyIsExist = 9000336,
        [Description("该工艺清单程序号已存在")]
        TechnologyProgramIsExist = 9000337,
        [Description("该刀位号已存在")]
        TechToolNumbersExist = 9000338,
        [Description("工艺单不存在")]
        TechnologyIsNotExist = 9000339,
        [Description("品名-规格已存在")]
        MaterialNameSpecExist = 9000340,
        /// <summary>
        /// Message: password format is wrong. OldPassWordError (9000342) covers a wrong current
        /// password.
        /// </summary>
        [Description("密码格式错误")]
        PassWordFormatError = 9000341,
        [Description("旧密码错误")]
        OldPassWordError = 9000342,
        [Description("料号已存在")]
        PartNoIsExist = 9000343,
        [Description("设备未配置刀位数量")]
        MachineToolCountNotFound = 9000344,
        [Description("该刀位不可以再次选择")]
        ToolCannotChoiceAgain = 9000345,
        /// <summary>
        /// Message: tool cabinet number already exists.
        /// </summary>
        [Description("刀具柜编号已存在")]
        ToolStorageNoIsExist = 9000346,
        [Description("工艺单未找到")]
        TechnologyNotFound = 9000347,
        [Description("工单未找到")]
        ToolWorkorderNotFound = 9000348,
        [Description("刀柄编号无效")]
        ToolHandlerInValid = 9000349,
        [Description("刀具批次号无效")]
        ToolBatchNumberInValid = 9000350,
        /// <summary>
        /// Message: the management mode cannot be changed once in/out stock records exist.
        /// </summary>
        [Description("有出入库记录不能更改管理模式")]
        MaterialManageModeChangedFail = 9000351,
        [Description("供应商不匹配")]
        BusinessNotMatch = 9000352,
        [Description("没有已选择的刀具清单")]
        NoChoiceTools = 9000353,
        [Description("选择的刀具清单已提交出库")]
        ToolsHasOutStock = 9000354,
        [Description("没有已组装的刀具")]
        NoPackageTools = 9000355,
        [Description("该刀具已安装")]
        ToolCannotInstallAgain = 9000356,
        [Description("测量文件未找到")]
        ToolMeatureFileNotFound = 9000357,
        [Description("测量文件解析失败")]
        ToolMeatureFileInValid = 9000358,
        [Description("参数有误")]
        InputValueError = 9000359,
        /// <summary>
        /// This code and those up to 9000370 carry bare status texts for calls into the device
        /// program service: unknown, failed, offline, bad parameters, timeout with web
        /// circuit-breaker protection, device not found, server error, client request error,
        /// unsupported, gateway error and gateway channel not found. None of them names the
        /// operation that was attempted.
        /// </summary>
        [Description("未知")]
        DncCallUnknown = 9000360,
        [Description("失败，错误")]
        DncCallFailed = 9000361,
        [Description("离线")]
        DncCallOffLine = 9000362,
        [Description("请求（命令）参数错误 ")]
        DncCallParameterError = 9000363,
        /// <summary>
        /// Message: request timed out. The text itself says this comes from web circuit-breaker
        /// protection.
        /// </summary>
        [Description("请求超时（web熔断保护）")]
        DncCallOutTime = 9000364,
        [Description("设备未找到")]
        DncCallMachineNotFound = 9000365,
        [Description("服务器处理错误")]
        DncCallServerError = 9000366,
        [Description("（web）客户端请求错误")]
        DncCallClientRequestError = 9000367,
        [Description("不支持")]
        DncCallDonotSupport = 9000368,
        [Description("网关服务器处理错误")]
        DncCallGatewayFailed= 9000369,
        [Description("网关通道未找到")]
        DncCallGatewayNotFound = 9000370,
        /// <summary>
        /// Message: warehouse does not exist, the same text as WaveHouseIDNotExist (9000228).
        /// </summary>
        [Description("仓库不存在")]
        StorageError = 9000371,
        [Description("不允许跨仓库操作")]
        StorageDeny = 9000372,
        [Description("样本数量不能为空")]
        NumError = 9000373,
        [Description("产线不能为空")]
        LineNotNull = 9000374,
        [Description("不良代码已存在")]
        UnhealthyCodeIsExsit = 9000375,
        [Description("类别不能为空")]
        CategoryNotNull = 9000376,
        /// <summary>
        /// The limit in the text is two hundred characters. InspectStandardExceedWordLimit uses the
        /// same limit, and UnhealthyDescExceedWordLimit allows one thousand.
        /// </summary>
        [Description("检验项目不能超过两百字符")]
        InspectItemExceedWordLimit = 9000377,
        [Description("检验标准不能超过两百字符")]
        InspectStandardExceedWordLimit = 9000378,
        [Description("不良描述不能超过一千字符")]
        UnhealthyDescExceedWordLimit = 9000379,
        /// <summary>
        /// The text requires exactly five digits or letters. TcodeTypeError (9000122) requires two
        /// for the short code.
        /// </summary>
        [Description("不良代码只能是五位的数字或字母")]
        UnhealthyCodeFormatError = 9000380,
        [Description("该状态下不能修改")]
        CannotUpdate = 9000381,
        /// <summary>
        /// The wording excludes zero: the input count must be greater than zero.
        /// </summary>
        [Description("投入数必须大于零")]
        InputNumNotZero = 9000382,
        [Description("生产时间不能为空")]
        ProductionTimeNotNull = 9000383,
        /// <summary>
        /// The text says the per-detail defect counts must add up to the total. For example,
        /// details of 2 and 3 against a total of 6 would fall under this code.
        /// </summary>
        [Description("详情不良数量必须等于总数量")]
        UnHealthyNumSumError = 9000384,
        /// <summary>
        /// The text says that under one inspection location, a line and inspection item pair cannot
        /// repeat.
        /// </summary>
        [Description("同一检验位置下，产线和检验项目不能重复")]
        InspectItemRepeat = 9000385,
        [Description("请输入编号")]
        NumberIsEmpty = 9000386,
        [Description("该状态下不能签收")]
        CannotSignThisDocument = 9000387,
        [Description("工序未找到")]
        RouteNotFound = 9000388,
        [Description("请先出库")]
        PleaseOutStock = 9000389,
        [Description("该刀具未被安装，不可卸载")]
        ToolNotInstall = 9000390,
        [Description("该刀位未安装刀具，不可卸载")]
        CutterNumberNotInstall = 9000391,
        [Description("该刀位不可再次安装刀具，请先卸载")]
        MachineCutterHasInstallTool = 9000392,
        [Description("没有文档可供操作")]
        NoDocumentsForOperate = 9000393,
        [Description("序号错误")]
        SerialNumberError = 9000394,
        [Description("产品编号不能为空")]
        ProductCodeIsNull = 9000395,
        [Description("请选择数据")]
        SelectData = 9000396,
        [Description("产品编号已存在")]
        ProductCodeIsExist = 9000397,
        /// <summary>
        /// This code and those up to 9000409 cover document workflow: approval, recall, deletion,
        /// release, preview and sign-off, each with its own state or permission message.
        /// </summary>
        [Description("该状态下不能审核")]
        CannotApprovalThisDocument = 9000398,
        [Description("没有权限审批该文档")]
        HaveNoRightApprove = 9000399,
        [Description("不能再次审批该文档")]
        CannotApprovalAgain = 9000400,
        [Description("未找到当前审批步骤")]
        CurrentApprovalStepNotFound = 9000401,
        [Description("该状态下不能撤回")]
        CannotRecall = 9000402,
        [Description("该记录不能删除")]
        CannotDelete = 9000403,
        /// <summary>
        /// Message: documents that have not passed approval cannot be released. CannotBindingAgain
        /// below blocks releasing the same document twice.
        /// </summary>
        [Description("未审核通过的文档不能下发")]
        CannotBindThisDocument = 9000404,
        [Description("该文档不能再次下发")]
        CannotBindingAgain = 9000405,
        [Description("该文档不能预览")]
        CannotPreviewThisFile = 9000406,
        [Description("没有权限撤回该文档")]
        NoAuthorityRecall = 9000407,
        [Description("没有权限签收该文档")]
        NoAuthoritySign = 9000408,
        /// <summary>
        /// The text requires training before a document can be signed for.
        /// </summary>
        [Description("请先进行培训再签收")]
        TrainFirst = 9000409,
        [Description("库存不足")]
        StockUnEnough = 9000410,
        [Description("只有最后一级分类才能绑定")]
        OnlyLastLevelCanBind = 9000411,
        [Description("ID已存在")]
        IdHasExist = 9000412,
        [Description("工艺信息不存在")]
        ProcessNotFind = 9000413,
        [Description("生效时间不能为空")]
        EffectDateIsEmpty = 9000414,
        [Description("请选择用户")]
        UserIsEmpty = 9000415,
        [Description("请选择设备")]
        MachineIsEmpty = 9000416,
        [Description("请选择班组")]
        WorkingGroupIsEmpty = 9000417,
        [Description("此状态已开始")]
        MachineStateHasStarted = 9000418,
        [Description("此状态未开始")]
        MachineStateNotStarted = 9000419,
        /// <summary>
        /// Message: some devices have not been signed out. MachineStateHasStarted and
        /// MachineStateNotStarted above report the start state of a device status.
        /// </summary>
        [Description("有设备未签出")]
        SomeMachineNotSignOut = 9000420,
        [Description("请选择模块")]
        ModuleIsEmpty = 9000421,
        [Description("模块无效")]
        ModuleIsInvalid = 9000422,
        [Description("该产品工艺已存在，不能再次添加")]
        ProductRouteHasexist = 9000423,
        /// <summary>
        /// The text requires at least one of user or product to be given.
        /// </summary>
        [Description("必须指定用户或产品")]
        UserOrProductIsRequired = 9000424,
        [Description("检验位置未找到")]
        InspectLocationNotFound = 9000425,
        [Description("异常规则未找到")]
        AbnomalRuleNotFound = 9000426,
        [Description("不良代码未找到")]
        UnhealthyCodeNotFound = 9000427,
        [Description("控制图类型错误")]
        QmsChartTypeError = 9000428,
        [Description("不良代码不能为空")]
        UnhealthyCodeIsEmpty= 9000429,
        [Description("不良名称不能为空")]
        UnhealthyNameIsEmpty = 9000430,
        [Description("未找到检测室")]
        TestRoomNotFound = 9000431,
        [Description("已完成后不能再操作")]
        HasCompletedDontOperate = 9000432,
        [Description("二维码不能重复")]
        SnDontRepeat = 9000433,
        [Description("已审核过的记录不能再次审核")]
        CannotApplyAgain = 9000434,
        [Description("请选择检验结果")]
        SelectCheckResult = 9000435,
        [Description("备件二维码不能为空")]
        SparepartQrCodeCannotEmpty = 9000436,
        [Description("备件尚未入库")]
        SparepartQrCodeNotInStock = 9000437,
        [Description("检验项目未找到")]
        CheckItemNotFound = 9000438,
        [Description("参数类型已存在")]
        ParameterTypeIsExsit = 9000439,
        [Description("备件代号不能重复")]
        SparepartCodeHasDuplicate = 9000440,
        [Description("备件代号已存在")]
        SparepartCodeHasExist = 9000441,
        [Description("参数类型未找到")]
        ParameterTypeNotFound = 9000442,
        [Description("备件已绑定结构树，无法删除")]
        SparepartCannotDelete = 9000443,
        [Description("含有子级异常，无法删除")]
        AndonExceptionCannotDelete = 9000444,
        /// <summary>
        /// The text says one person may belong to only one team.
        /// </summary>
        [Description("同一个人只能属于一个班组")]
        UserWorkGroupHasDuplicate = 9000445,
        [Description("该工位已设置")]
        SectionHasConfig = 9000446,
        [Description("不能再次提交备货")]
        SparepartHasPrepare = 9000447,
        [Description("设备属性不正确")]
        MachineAttributionInValid = 9000448,
        [Description("失效模式未找到")]
        FaultModeNotFound = 9000449,
        /// <summary>
        /// This code and those up to 9000456 cover importing andon exception types: mixed levels,
        /// wrong level, an existing type, a missing parent, a missing push process or a missing
        /// responsible position.
        /// </summary>
        [Description("请导入相同等级的异常类型")]
        AndonExpectionLevelNotSame = 9000450,
        [Description("异常类型等级错误")]
        AndonExpectionLevelError = 9000451,
        [Description("异常类型已存在")]
        AndonExpectionExist = 9000452,
        [Description("父级异常类型不存在")]
        AndonParentExpectionNotExist = 9000453,
        [Description("异常推送流程不存在")]
        AndonExpectionProcessNotExist = 9000454,
        [Description("异常责任岗不存在")]
        AndonExpectionUserGroupNotExist = 9000455,
        [Description("请填写正确的异常级别")]
        ErrorExpectionLevel = 9000456,
        [Description("班组名称已存在")]
        WorkingGroupIsExist = 9000457,
        [Description("相同班组排班必须相同")]
        WorkingGroupIsInvalid = 9000458,
        [Description("项次重复")]
        ItemSeqExsit = 9000459,
        [Description("偏差放行数量错误")]
        DeviationReleaseQuantityNotNull = 9000460,
        /// <summary>
        /// The text is a label, "OEE loss exception type", rather than a sentence describing a
        /// failure.
        /// </summary>
        [Description("OEE损失异常类型")]
        OEELossType = 9000461,
        [Description("开始执行日期不能小于当前日期")]
        DateInvalid = 9000462,
        [Description("请选择损失类型")]
        SelectOEELossType = 9000463,
        [Description("请选择待接收数据")]
        SelectWaitRecieve = 9000464,
        [Description("请选择待检验数据")]
        SelectWaitCheck = 9000465,
        [Description("不是检验中状态不能操作")]
        NotChecking = 9000466,
        [Description("通道不存在")]
        PassagewayError = 9000467,
        [Description("模板已存在")]
        TemplateHasExist= 9000468,
        [Description("该设备无此功能")]
        DncCallMachineIsNotFunction = 9000469,
        /// <summary>
        /// The text is a question asking whether to keep creating the program even though the
        /// number exists. A client showing it will need a yes/no choice, not just an error.
        /// </summary>
        [Description("该程序号已存在，是否继续创建程序？")]
        ProgramIsExist = 9000470,
        [Description("子级工作模式重复")]
        SelectMachineTypeRepeat = 9000471,
        [Description("父级工作模式不存在")]
        ParentSelectMachineTypeNull = 9000472,
        [Description("导入的数据重复")]
        RepeatBoxListCodeExsit = 9000473,
        [Description("父级工作模式已存在")]
        ParentSelectMachineTypeOk = 9000474,
        [Description("程序文件未找到")]
        ProgramNotFind = 9000475,
        [Description("路卡号已存在")]
        ProgramTollGateCodeExsit = 9000476,
        /// <summary>
        /// Same text as CheckItemNotFound (9000438), "inspection item not found".
        /// </summary>
        [Description("检验项目未找到")]
        StandardTypeNull = 9000477,
        [Description("授权失败")]
        MandateIsFill = 9000478,
        /// <summary>
        /// This code and the four after it each ask for an integer value: changeover time, standard
        /// cycle, daily standard output, yield coefficient and loading/unloading cycle.
        /// </summary>
        [Description("换型时间请输入整数")]
        ChangeModelTimeNotInteger = 9000479,
        [Description("标准节拍请输入整数")]
        CycleTimeNotInteger = 9000480,
        [Description("日标准产量请输入整数")]
        OutPutNotInteger = 9000481,
        [Description("产量系数请输入整数")]
        YieldRateNotInteger = 9000482,
        [Description("上下料节拍请输入整数")]
        UpDownBesatNotInteger = 9000483,
        /// <summary>
        /// Message: database creation failed. CreateTablesFailed below covers table creation.
        /// </summary>
        [Description("数据库创建失败")]
        CreateDbFailed = 9000484,
        [Description("数据表创建失败")]
        CreateTablesFailed = 9000485,
        [Description("标签来源未维护")]
        LableNotMaintain = 9000486,
        /// <summary>
        /// The text allows only txt files. ErrorFileType (9000123) lists a broader set of
        /// extensions for other uploads.
        /// </summary>
        [Description("只能读取txt文件")]
        OnlyTxtFile = 9000487,
        [Description("程序版本号不能为空")]
        ProGramVersionNotNull = 9000488,
        /// <summary>
        /// Another question-style text: a program with the same number is already approved, should
        /// its record be overwritten.
        /// </summary>
        [Description("存在相同程序号的程序已审核，是否覆盖原来程序记录？")]
        ProGramCheckIsExist = 9000489,
        [Description("记录已存在，请删除后添加")]
        AlreadyExists = 9000490,
        [Description("人员未找到")]
        UserNotExists = 9000491,
        /// <summary>
        /// Last member, at 9000492. A new member needs its own explicit value; reusing a number
        /// would give two names to one code, and only one of their Descriptions would be found when
        /// reading by value.
        /// </summary>
        [Description("默认展示已存在")]
        DefaultDisplayExists = 9000492,
    }
}
