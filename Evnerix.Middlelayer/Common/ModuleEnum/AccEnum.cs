using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    /// <summary>
    /// Module result and message codes start at 3000000 and rise by one, up to 3000155. The
    /// Description is the Chinese text shown for each code. Failures, progress notes such as
    /// 3000079 to 3000082, type names and table names all share the range, so a value alone does
    /// not say whether an error occurred. New codes take the next number.
    /// </summary>
    public enum AccEnum
    {

        /// <summary>
        /// ACC 服务配置加载失败
        /// </summary>
        [Description("ACC服务配置加载失败")]
        LoadCfgFail = 3000000,

        /// <summary>
        /// ACC 服务注册 Consul失败
        /// </summary>
        [Description("ACC服务注册Consul失败")]
        RegConsulFail = 3000001,

        /// <summary>
        /// 工单已经上料完成
        /// </summary>
        [Description("工单已经上料完成")]
        Uploaded = 3000002,


        /// <summary>
        /// 刷入料框号进行报工
        /// </summary>
        [Description("刷入料框号进行报工")]
        InpuBasketfNumber = 3000003,

        /// <summary>
        /// 报工数量大于框设置最大数量
        /// </summary>
        [Description("报工数量大于框设置最大数量")]
        ReportTooMax = 3000004,
        /// <summary>
        /// 报工数量大于上料最大数量
        /// </summary>
        [Description("报工数量大于上料最大数量")]
        ReportMaxCount = 3000005,
        /// <summary>
        /// 料框正在使用
        /// </summary>
        [Description("料框正在使用")]
        BasketfIsUsing = 3000006,
        /// <summary>
        /// 料框无效
        /// </summary>
        [Description("料框无效")]
        BasketInvali = 3000007,

        /// <summary>
        /// 料框为空
        /// </summary>
        [Description("料框为空")]
        BasketfIsEmpty = 3000008,

        /// <summary>
        /// 框内数量不足
        /// </summary>
        [Description("框内数量不足")]
        BasketfNotEnough = 3000009,

        /// <summary>
        /// 料框容量已满
        /// </summary>
        [Description("料框容量已满")]
        BasketIsFull = 3000010,

        /// <summary>
        /// 未找工单
        /// </summary>
        [Description("未找工单")]
        WrokCodeIsEmpty = 3000011,
        /// <summary>
        /// 工单已完成报工
        /// </summary>
        [Description("工单已完成报工")]
        WrokCodeIsComplated = 3000012,

        /// <summary>
        /// 请扫描设备二维码
        /// </summary>
        [Description("请扫描设备二维码")]
        MachineCodeIsNull = 3000013,

        /// <summary>
        /// 没有有效的模具
        /// </summary>
        [Description("没有有效的模具")]
        MouldsIsNull = 3000014,

        /// <summary>
        /// 模具已经在线
        /// </summary>
        [Description("模具已经在线")]
        MouldsOnline = 3000015,

        /// <summary>
        /// 模具已经下线
        /// </summary>
        [Description("模具已经下线")]
        MouldsOffline = 3000016,

        /// <summary>
        /// 模具调试已经结束
        /// </summary>
        [Description("模具调试已经结束")]
        MouldsEndDebug = 3000017,

        /// <summary>
        /// Category类型错误
        /// </summary>
        [Description("Category类型错误")]
        Msg_Category_Err = 3000018,

        /// <summary>
        /// Category类型未找到
        /// </summary>
        [Description("Category类型未找到")]
        Msg_Category_Null = 3000019,

        /// <summary>
        /// Rpt 类型未找到
        /// </summary>
        [Description("Rpt 类型未找到")]
        Msg_Rpt_Null = 3000020,

        /// <summary>
        /// SN类型
        /// </summary>
        [Description("SN类型")]
        SN = 3000021,

        /// <summary>
        /// Rework类型
        /// </summary>
        [Description("Rework类型")]
        Rework = 3000022,

        /// <summary>
        /// Packing类型
        /// </summary>
        [Description("Packing类型")]
        Packing = 3000023,

        /// <summary>
        /// 数据表Sn_List
        /// </summary>
        [Description("数据表Sn_List")]
        Sn_List = 3000024,

        /// <summary>
        /// 数据表Sn_Trace
        /// </summary>
        [Description("数据表Sn_Trace")]
        Sn_Trace = 3000025,

        /// <summary>
        /// 数据表Sn_TraceDetails
        /// </summary>
        [Description("数据表Sn_TraceDetails")]
        Sn_TraceDetails = 3000026,

        /// <summary>
        /// 数据表Rework_SnList
        /// </summary>
        [Description("数据表Rework_SnList")]
        Rework_SnList = 3000027,

        /// <summary>
        /// 数据表Packing_BoxList
        /// </summary>
        [Description("数据表Packing_BoxList")]
        Packing_BoxList = 3000028,

        /// <summary>
        /// 数据表packing_BoxSnlist
        /// </summary>
        [Description("数据表packing_BoxSnlist")]
        Packing_BoxSnlist = 3000029,

        /// <summary>
        /// 数据表packing_BoxHistory
        /// </summary>
        [Description("数据表packing_BoxHistory")]
        Packing_BoxHistory = 3000030,

        /// <summary>
        /// 数量必须大于0
        /// </summary>
        [Description("数量必须大于0")]
        CountZero = 3000031,

        /// <summary>
        /// 超出设置最大数量
        /// </summary>
        [Description("超出设置最大数量")]
        MaxVailCount = 3000032,

        /// <summary>
        /// 请入修改数量原因
        /// </summary>
        [Description("请入修改数量原因")]
        RemarkForModify = 3000033,

        /// <summary>
        /// 超出每日生成步骤长度
        /// </summary>
        [Description("超出每日生成步骤长度")]
        MaxStepOfDate = 3000034,

        /// <summary>
        /// 工单不一致
        /// </summary>
        [Description("工单不一致")]
        WorkcodeDiff = 3000035,

        /// <summary>
        /// 同一料框数量不一致
        /// </summary>
        [Description("同一料框数量不一致")]
        CountDiff = 3000036,

        /// <summary>
        /// 不良率不通过
        /// </summary>
        [Description("不良率不通过")]
        NotAllPass = 3000037,

        /// <summary>
        /// 请选择操作人员
        /// </summary>
        [Description("请选择操作人员")]
        SelectOpUser = 3000038,

        /// <summary>
        /// 设备重复上料
        /// </summary>
        [Description("设备重复上料")]
        AlreadyUpload = 3000039,

        /// <summary>
        /// 料框上料锁定
        /// </summary>
        [Description("料框上料锁定")]
        LockUpload = 3000040,

        /// <summary>
        /// 保持状态
        /// </summary>
        [Description("保持状态")]
        KeepState = 3000041,

        /// <summary>
        /// 客户端推送
        /// </summary>
        [Description("客户端推送")]
        ClientMoniterMsg = 3000042,

        /// <summary>
        /// 请求的参数非法
        /// </summary>
        [Description("请求的参数非法")]
        ValidateParamRequest = 3000043,

        /// <summary>
        /// 查询的结果为空
        /// </summary>
        [Description("查询的结果为空")]
        EmtyResult = 3000044,

        /// <summary>
        /// 记录已经存在
        /// </summary>
        [Description("记录已经存在")]
        ExitsResult = 3000045,

        /// <summary>
        /// 产线不存在
        /// </summary>
        [Description("产线不存在")]
        Line_Null = 3000046,

        /// <summary>
        /// 工站不存在
        /// </summary>
        [Description("工站不存在")]
        Station_Null = 3000047,

        /// <summary>
        /// 用户不存在
        /// </summary>
        [Description("用户不存在")]
        User_Null = 3000048,

        /// <summary>
        /// 仓别不存在
        /// </summary>
        [Description("仓别不存在")]
        WareHouseID_Null = 3000049,

        /// <summary>
        /// 装箱数量与QTY不匹配
        /// </summary>
        [Description("装箱数量与QTY不匹配")]
        BoxQtyNotMatch = 3000050,

        /// <summary>
        /// 已经入库
        /// </summary>
        [Description("已经入库")]
        HasWareHousing = 3000051,

        /// <summary>
        /// 外箱编号不存在
        /// </summary>
        [Description("外箱编号不存在")]
        BoxID_NUll = 3000052,

        /// <summary>
        /// 出库失败
        /// </summary>
        [Description("出库失败")]
        WareHouseOut_Error = 3000053,

        /// <summary>
        /// 出库失败,不满足先进先出条件
        /// </summary>
        [Description("出库失败,不满足先进先出条件")]
        WareHouseOutCheck_Error = 3000054,

        /// <summary>
        /// 出库失败,此BoxID已出库
        /// </summary>
        [Description("出库失败,此BoxID已出库")]
        WareHouseOut_HasOut = 3000055,

        /// <summary>
        /// 输入的功能名称不存在
        /// </summary>
        [Description("输入的功能名称不存在")]
        FuncName_Null = 3000056,

        /// <summary>
        /// 输入的功能类型不存在
        /// </summary>
        [Description("输入的功能类型不存在")]
        FuncType_Null = 3000057,

        /// <summary>
        /// 输入的零件类型不存在
        /// </summary>
        [Description("输入的零件类型不存在")]
        CombType_Null = 3000058,

        /// <summary>
        /// 已维护此记录
        /// </summary>
        [Description("已维护此记录")]
        Data_Exist = 3000059,

        /// <summary>
        /// 新增记录失败
        /// </summary>
        [Description("新增记录失败")]
        Add_Error = 3000060,

        /// <summary>
        /// 无此记录
        /// </summary>
        [Description("无此记录")]
        Data_Null = 3000061,

        /// <summary>
        /// 请配置抽检站点ID
        /// </summary>
        [Description("请配置抽检站点ID")]
        Data_OQCFC_Null = 3000062,

        /// <summary>
        /// 更新失败
        /// </summary>
        [Description("更新失败")]
        Update_Error = 3000063,

        /// <summary>
        /// 删除失败
        /// </summary>
        [Description("删除失败")]
        Delete_Error = 3000064,

        /// <summary>
        /// PositionIDNull无效
        /// </summary>
        [Description("PositionIDNull无效")]
        PositionIDNull = 3000065,

        /// <summary>
        /// 检查项未找到
        /// </summary>
        [Description("检查项未找到")]
        CheckItemSettingNull = 3000066,

        /// <summary>
        /// 未找到粗材号
        /// </summary>
        [Description("未找到粗材号")]
        CoraseNull = 3000067,

        /// <summary>
        /// 未配置虚拟SN设备对应关系
        /// </summary>
        [Description("未配置虚拟SN设备对应关系")]
        VirtualCfgNull = 3000068,

        /// <summary>
        /// 未找到虚拟SN号码
        /// </summary>
        [Description("未找到虚拟SN号码")]
        Virtual_SN_Notfound = 3000069,

        /// <summary>
        /// 无动平衡数据
        /// </summary>
        [Description("无动平衡数据")]
        Balance_Data_Notfound = 3000070,

        /// <summary>
        /// SN生成失败
        /// </summary>
        [Description("SN生成失败")]
        Busi_Create_Sn_Fail = 3000071,

        /// <summary>
        /// EventNo为空
        /// </summary>
        [Description("EventNo为空")]
        Busi_EventNo_Null = 3000072,

        /// <summary>
        /// SN未找到
        /// </summary>
        [Description("SN未找到")]
        Busi_SN_Null = 3000073,

        /// <summary>
        /// 工序不对，不能在当前工位生产
        /// </summary>
        [Description("工序不对，不能在当前工位生产")]
        Busi_SN_Routing_NG = 3000074,

        /// <summary>
        /// 保存Trace失败
        /// </summary>
        [Description("保存Trace失败")]
        Busi_SaveTrace = 3000075,

        /// <summary>
        /// 保存SN列表失败
        /// </summary>
        [Description("保存SN列表失败")]
        Busi_SaveSNlist = 3000076,

        /// <summary>
        /// SaveTraceDetails失败
        /// </summary>
        [Description("SaveTraceDetails失败")]
        Busi_SaveTraceDetails = 3000077,

        /// <summary>
        /// 提交事务失败
        /// </summary>
        [Description("提交事务失败")]
        Busi_SaveCommit = 3000078,

        /// <summary>
        /// 机加工开始
        /// </summary>
        [Description("机加工开始")]
        Busi_Machine_start = 3000079,

        /// <summary>
        /// 开始保存Trace
        /// </summary>
        [Description("开始保存Trace")]
        Busi_SaveTrace_Start = 3000080,

        /// <summary>
        /// 开始保存TraceDetails
        /// </summary>
        [Description("开始保存TraceDetails")]
        Busi_SaveTraceDetails_Start = 3000081,

        /// <summary>
        /// 提交事务
        /// </summary>
        [Description("提交事务")]
        Busi_SaveCommit_Start = 3000082,

        /// <summary>
        /// 已经装箱，请整箱返工
        /// </summary>
        [Description("已经装箱，请整箱返工")]
        ReworkBoxIDisExist = 3000083,

        /// <summary>
        /// 已经装车，请整车返工
        /// </summary>
        [Description("已经装车，请整车返工")]
        ReworkCarIDisExist = 3000084,

        /// <summary>
        /// 找不到可用粗材号
        /// </summary>
        [Description(" 找不到可用粗材号")]
        Busi_CoarseNotFound = 3000085,

        /// <summary>
        /// 字典粗材号寿命未配置
        /// </summary>
        [Description(" 字典粗材号寿命未配置")]
        Busi_CoarseLifeNotFound = 3000086,

        /// <summary>
        /// 粗材号库存充足
        /// </summary>
        [Description(" 粗材号库存充足")]
        Busi_CoarseNotEmpty = 3000087,

        /// <summary>
        /// 粗材号库存不足 Coarse Is Empty
        /// </summary>
        [Description(" 粗材号库存不足 Coarse Is Empty")]
        Busi_CoarseIsEmpty = 3000088,

        /// <summary>
        /// 调试件/报废件 不能过站
        /// </summary>
        [Description(" 调试件/报废件 不能过站")]
        Busi_DebugWasteSN = 3000089,

        /// <summary>
        /// 不能报废
        /// </summary>
        [Description(" 不能报废")]
        Busi_NotAllowWaste = 3000090,

        /// <summary>
        /// 箱号为空
        /// </summary>
        [Description("箱号为空")]
        BoxIdIsNull = 3000091,

        /// <summary>
        /// 箱子已满
        /// </summary>
        [Description("箱子已满")]
        BoxIsFull = 3000092,

        /// <summary>
        /// 箱子信息未找到
        /// </summary>
        [Description("箱子信息未找到")]
        Packing_Box_Null = 3000093,

        /// <summary>
        /// 箱子SN信息未找到
        /// </summary>
        [Description("箱子SN信息未找到")]
        Packing_Box_SN_Nul = 3000094,

        /// <summary>
        /// 产品信息未找到
        /// </summary>
        [Description("产品信息未找到")]
        ProductInfo_Record_Null = 3000095,

        /// <summary>
        /// 打包不检查SN
        /// </summary>
        [Description("打包不检查SN")]
        Packing_Bon_SN_NoCheck = 3000096,

        /// <summary>
        /// 检验项目未找到
        /// </summary>
        [Description("检验项目未找到")]
        CheckOutItems_Null = 3000097,

        /// <summary>
        /// 状态未找到
        /// </summary>
        [Description("状态未找到")]
        RouteStatus_Null = 3000098,

        /// <summary>
        /// 打印机未找到
        /// </summary>
        [Description("打印机未找到")]
        PrinterNotFound = 3000099,

        /// <summary>
        /// 箱号排序规则未找到
        /// </summary>
        [Description("箱号排序规则未找到")]
        NumberRuleNotFound = 3000100,

        /// <summary>
        /// 车号信息未找到
        /// </summary>
        [Description("车号信息未找到")]
        CarNotFound = 3000101,

        /// <summary>
        /// 该箱号无需补刷
        /// </summary>
        [Description("该箱号无需补刷")]
        BoxNotNeedPackAdd = 3000102,

        /// <summary>
        /// 该车号必须先满车
        /// </summary>
        [Description("该车号必须先满车")]
        CarIDFullError = 3000103,

        /// <summary>
        /// 数量
        /// </summary>
        [Description("数量")]
        CheckCarSNStatusQTY = 3000104,

        /// <summary>
        /// SN状态不对
        /// </summary>
        [Description("SN状态不对")]
        CheckCarSNStatus = 3000105,

        /// <summary>
        /// 具有较早记录未完成
        /// </summary>
        [Description("具有较早记录未完成")]
        HasEarlyData = 3000106,

        /// <summary>
        /// 未配置Machine对应关系
        /// </summary>
        [Description("未配置Machine对应关系")]
        Machine_Mapping_Null = 3000107,

        /// <summary>
        /// 未找到匹配的MongoDB数据
        /// </summary>
        [Description("未找到匹配的MongoDB数据")]
        Machine_MongoDbRecord_Null = 3000108,

        /// <summary>
        /// 保存机加工数据失败
        /// </summary>
        [Description("保存机加工数据失败")]
        Machine_SaveRecord_Fail = 3000109,

        /// <summary>
        /// 保存机加工成功
        /// </summary>
        [Description("保存机加工成功")]
        Machine_SaveRecord_Ok = 3000110,

        /// <summary>
        /// 同步配置
        /// </summary>
        [Description("同步配置")]
        Sync_PHP_Cfg_Success = 3000111,

        /// <summary>
        /// 同步ProductInfo配置失败
        /// </summary>
        [Description("同步ProductInfo配置失败")]
        Sync_Fail_Product_Info = 3000112,

        /// <summary>
        /// 同步Line配置失败
        /// </summary>
        [Description("同步Line配置失败")]
        Sync_Fail_Line = 3000113,

        /// <summary>
        /// 同步Station配置失败
        /// </summary>
        [Description("同步Station配置失败")]
        Sync_Fail_Station = 3000114,

        /// <summary>
        /// 同步Position配置失败
        /// </summary>
        [Description("同步Position配置失败")]
        Sync_Fail_Position = 3000115,

        /// <summary>
        /// 同步Shift配置失败
        /// </summary>
        [Description("同步Shift配置失败")]
        Sync_Fail_Shift = 3000116,

        /// <summary>
        /// 同步LineUser配置失败
        /// </summary>
        [Description("同步LineUser配置失败")]
        Sync_Fail_LineUser = 3000117,

        /// <summary>
        /// 同步PHP地址无效
        /// </summary>
        [Description("同步PHP地址无效")]
        Sync_Cfg_Url = 3000118,

        /// <summary>
        /// 自动出炉成功
        /// </summary>
        [Description("自动出炉成功")]
        Auto_FurnaceOut_Success = 3000119,

        /// <summary>
        /// 自动出炉失败
        /// </summary>
        [Description("自动出炉失败")]
        Auto_FurnaceOut_Failed = 3000120,

        /// <summary>
        /// 登录用户无效
        /// </summary>
        [Description("登录用户无效")]
        Login_User_Null = 3000121,

        /// <summary>
        /// 登录密码无效
        /// </summary>
        [Description("登录密码无效")]
        Login_User_Pwd_Erro = 3000122,

        /// <summary>
        /// 角色未配置
        /// </summary>
        [Description("角色未配置")]
        Login_User_Role_Null = 3000123,

        /// <summary>
        /// 角色菜单权限未配置
        /// </summary>
        [Description("角色菜单权限未配置")]
        Login_User_Role_Menu_Null = 3000124,

        /// <summary>
        /// Sn信息已存在
        /// </summary>
        [Description("Sn信息已存在")]
        Duplicate_Sn = 3000125,

        /// <summary>
        /// 筐内零件已满
        /// </summary>
        [Description("筐内零件已满")]
        BasketSn_Full = 3000126,

        /// <summary>
        /// 零件已装配
        /// </summary>
        [Description("零件已装配")]
        PartSn_Null = 3000127,

        /// <summary>
        /// 工单数量达标
        /// </summary>
        [Description("工单数量达标")]
        Workorder_Quantity_Full = 3000128,

        /// <summary>
        /// 筐内零件删除
        /// </summary>
        [Description("筐内零件删除")]
        BasketSn_Delete = 3000129,

        /// <summary>
        /// 钩上无零件
        /// </summary>
        [Description("钩上无零件")]
        BasketSn_No_Data = 3000130,

        /// <summary>
        /// 没有配置开关信息
        /// </summary>
        [Description("没有配置开关信息")]
        BaseItem_No_Data = 3000131,

        /// <summary>
        /// 无筐信息
        /// </summary>
        [Description("无筐信息")]
        Basket_No_Data = 3000132,

        /// <summary>
        /// 非工单/非料框信息
        /// </summary>
        [Description("非工单/非料框信息")]
        Number_Error = 3000133,

        /// <summary>
        /// 料框打标锁定
        /// </summary>
        [Description("料框打标锁定")]
        Basket_BindLabel_Lock = 3000134,

        /// <summary>
        /// 首件检验未完成
        /// </summary>
        [Description("首件检验未完成")]
        No_First_Check = 3000135,

        /// <summary>
        /// 首件个数不超过1
        /// </summary>
        [Description("首件个数不超过1")]
        More_Then_One = 3000136,

        /// <summary>
        /// 不能撤销已经报工的上料记录
        /// </summary>
        [Description("不能撤销已经报工的上料记录")]
        ExitsCharging = 3000137,

        /// <summary>
        /// 需要扫描新框
        /// </summary>
        [Description("需要扫描新框")]
        NeedNewBasketNumber = 3000138,

        /// <summary>
        /// 密码无效
        /// </summary>
        [Description("密码无效")]
        PwdInValid = 3000139,

        /// <summary>
        /// 产线层级不满足
        /// </summary>
        [Description("产线层级不满足")]
        LevelInvalid = 3000140,

        /// <summary>
        /// 字典未设置打包期限
        /// </summary>
        [Description("字典未设置打包期限")]
        PackingDayNotSeting = 3000141,

        /// <summary>
        /// 超过打包期限
        /// </summary>
        [Description("超过打包期限")]
        PackingDayInvali = 3000142,

        /// <summary>
        /// Sn无效
        /// </summary>
        [Description("Sn无效")]
        SNInvalidte = 3000143,

        /// <summary>
        /// 当前工位不能使用这个程序
        /// </summary>
        [Description("当前工位不能使用这个程序")]
        CanNotUseThisProgram = 3000144,

        /// <summary>
        /// 时间冲突
        /// </summary>
        [Description("时间冲突")]
        ErrorDate = 3000145,

        /// <summary>
        /// 未配置报表路由
        /// </summary>
        [Description("未配置报表路由")]
        RouteRptIsEmpty = 3000146,

        /// <summary>
        /// 报工数大于实际工单数量
        /// </summary>
        [Description("报工数大于实际工单数量")]
        MoreThanWorkQty = 3000147,

        /// <summary>
        /// 请扫描工单获取工艺
        /// </summary>
        [Description("请扫描工单获取工艺")]
        ProductRouteMissing = 3000148,

        /// <summary>
        /// 辅料数量超出
        /// </summary>
        [Description("辅料数量超出")]
        AssembNumberOut = 3000149,

        /// <summary>
        /// 请选中后打印
        /// </summary>
        [Description("请选中后打印")]
        AssembPrint = 3000150,

        /// <summary>
        /// 订单类型未找到
        /// </summary>
        [Description("订单类型未找到")]
        OrderTypeMiss = 3000151,

        /// <summary>
        /// 该订单类已生成Sn
        /// </summary>
        [Description("该订单类已生成Sn")]
        AlreadyCreateSn = 3000152,

        /// <summary>
        /// 文件类型错误
        /// </summary>
        [Description("文件类型错误")]
        FileTypeError = 3000153,
        /// <summary>
        /// 序号规则未配置
        /// </summary>
        [Description("序号规则未配置")]
        SerinumCfgEmpty= 3000154,

        /// <summary>
        /// 序号已全部生成
        /// </summary>
        [Description("序号已全部生成")]
        SerinumFull =3000155,
    }
}
