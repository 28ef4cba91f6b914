/*
 * Gives each outcome of a spreadsheet import a fixed integer code and pairs it with a Chinese
 * message through the Description attribute from System.ComponentModel. Members are grouped by
 * record kind: user data, products, machines, CNC programs, tools, work orders, production lines,
 * spare parts, faults, assets and KPIs. The regions only fold code in the editor and have no
 * effect on the values. Reading a message means reflecting on the member's field for its
 * DescriptionAttribute, since the enum holds no lookup logic of its own.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Utility.ExcelImport
{
    /// <summary>
    /// Result codes for spreadsheet import; each member's Description attribute holds the message
    /// shown for it. Only the values 0 and 1 sit outside the 9100000 block, and all values in that
    /// block are distinct and run without gaps from 9100000 to 9100075.
    /// </summary>
    public enum ImportEnum
    {
        #region==基础

        /// <summary>
        /// ImportFailed is 0, so default(ImportEnum) and any uninitialised field of this type read
        /// as failure rather than as success.
        /// </summary>
        [Description("操作失败")]
        ImportFailed = 0,

        /// <summary>
        /// Only 1 means success. A test such as value == Succefull therefore treats every code in
        /// the 9100000 block as a non-success result.
        /// </summary>
        [Description("操作成功")]
        Succefull = 1,

        /// <summary>
        /// Validation codes start at 9100000 and rise by one per member; a new code should take the
        /// next free value, 9100076, rather than reuse a number, since the numbers may already be
        /// stored or returned to callers.
        /// </summary>
        [Description("部门不能为空")]
        SectionIsEmpty = 9100000,

        [Description("岗位不能为空")]
        UsergroupIsEmpty = 9100001,

        [Description("手机号码格式不正确")]
        MobileIsInvalid = 9100002,
        

        [Description("邮箱格式不正确")]
        EmailIsInvalid = 9100003,



        #endregion
        #region==产品

        [Description("产品不能为空")]
        ProductNameIsEmpty = 9100004,

        [Description("产品编号不能为空")]
        ProductCodeIsEmpty = 9100005,

        [Description("产品图纸号不能为空")]
        ProductDrawCodeIsEmpty = 9100006,
         


        #endregion




        #region==设备

        [Description("父级类型不能为空")]
        ParentTypeIsEmpty = 9100007,

        [Description("设备名称不能为空")]
        MachineNameIsEmpty = 9100008,

        [Description("设备分类(一级)不能为空")]
        MachineParentTypeIsEmpty = 9100009,

        [Description("设备编号不能为空")]
        MachineCodeIsEmpty = 9100010,


        /// <summary>
        /// The message is only the generic "invalid" and names no field, so a caller that wants
        /// users to find the bad cell must add the row or column itself.
        /// </summary>
        [Description("无效")]
        Invalid = 9100011,


        [Description("日期格式不正确")]
        DateTimeIsInValid = 9100012,


        /// <summary>
        /// Despite the member name, the description reports a malformed numeric value, so this code
        /// marks a failed number parse. IdIsInVald does the same for an ID.
        /// </summary>
        [Description("数值类型格式不正确")]
        NumberIsValid = 9100013,

        [Description("设备层级不能为空")]
        MachineLevelIsEmpty = 9100014,

        #endregion

        /// <summary>
        /// This member sits outside any region because its message says only that there is no data
        /// to import, whatever kind of record the sheet holds.
        /// </summary>
        [Description("没有数据可供导入")]
        NoRecordForImport = 9100015,


        #region == 数控程序

        [Description("程序号不能为空")]
        ProgramNoIsEmpty = 9100016,

        [Description("主轴号不能为空")]
        SpindleNoIsEmpty = 9100017,
       
        #endregion


        #region == 刀具


        [Description("刀位号不能为空")]
        ToolLocationNameIsEmpty = 9100018,

        [Description("刀位图纸号不能为空")]
        ToolDrawCodeIsEmpty = 9100019,

        [Description("额定寿命不能为空")]
        RateLifeIsEmpty = 9100020,

        [Description("刀具名称不能为空")]
        ToolNameIsEmpty = 9100021,

        [Description("更换时间不能为空")]
        ChangeTimeIsEmpty = 9100022,

        [Description("更换原因不能为空")]
        ChangeReasonIsEmpty = 9100023,

        [Description("更换原因未找到")]
        ChangeReasonNotFound = 9100024,

        /// <summary>
        /// The message says a column header was not found. Although it sits in the tool region, its
        /// text names no tool field.
        /// </summary>
        [Description("列名未找到")]
        ColumnNameNotFound = 9100025,


        #endregion
        #region == 任务订单

        [Description("工单号不能为空")]
        WorkOrderIsEmpty = 9100026,

        [Description("交付时间不能为空")]
        DeliveryTimeIsEmpty = 9100027,

        /// <summary>
        /// This member and QuantityIsInt both report that a value is not a positive integer, the
        /// opposite of what their names suggest. Users see the description text, not the name.
        /// </summary>
        [Description("标准节拍不是正整数")]
        CycleTimeIsInt = 9100028,

        [Description("订单数量不是正整数")]
        QuantityIsInt = 9100029,
        #endregion
        #region == 驾驶舱 
        #region == 人事接口

        [Description("姓名不能为空")]
        NameIsEmpty = 9100030,

        [Description("手机号不能为空")]
        MobileIsEmpty = 9100031,

        #endregion
        #region == 产线

        /// <summary>
        /// ToString and Enum.Parse use member names exactly as written. Renaming this lowercase
        /// member would change those strings while its number, 9100032, stays the same.
        /// </summary>
        [Description("编号不能为空")]
        lineIsEmpty = 9100032,

        [Description("简码不能为空")]
        TcodeIsEmpty = 9100033,

        [Description("标准节拍不能为空")]
        BeatSetIsEmpty = 9100034,

        [Description("日标准产量不能为空")]
        OutputIsEmpty = 9100035,
        #endregion
        #endregion
        #region 备件管理

        [Description("一级类型不能为空")]
        LevelOneTypeIsEmpty = 9100036,

        [Description("备件类型名称已存在")]
        SparepartTypeIsExist = 9100037,

        [Description("备件名称已存在")]
        SparepartIsExist = 9100038,

        #endregion

        #region == 故障信息

        [Description("设备父级不能为空")]
        MachineParentIsEmpty = 9100039,

        [Description("设备子级不能为空")]
        MachineChildIsEmpty = 9100040,

        [Description("故障类型不能为空")]
        FaultTypeIsEmpty = 9100041,
        #endregion

        #region == 备件数据同步

        [Description("备件类型不能为空")]
        SparepartTypeIsEmpty = 9100042,

        [Description("备件编号不能为空")]
        SparepartCodeIsEmpty = 9100043,

        [Description("备件名称不能为空")]
        SparepartNameIsEmpty = 9100044,

        #endregion

        [Description("工序名称不能为空")]
        RouteNameIsEmpty = 9100045,

        [Description("产线层级不能为空")]
        LevelSectionIsEmpty = 9100046,

        [Description("ID不能为空")]
        IdIsEmpty = 9100047,

        [Description("ID格式不正确")]
        IdIsInVald = 9100048,

        [Description("开始时间不能为空")]
        StartTimeIsEmpty = 9100049,

        [Description("结束时间不能为空")]
        EndTimeIsEmpty = 9100050,

        #region == 停机记录

        [Description("设备属性不能为空")]
        AttributeIsEmpty = 9100051,

        #endregion

        #region == 员工班组/工作组

        [Description("系统工号不能为空")]
        UserCodeIsEmpty = 9100052,
        [Description("轮班组不能为空")]
        WorkgroupIsEmpty = 9100053,

        [Description("班次不能为空")]
        ShiftIsEmpty = 9100054,
        #endregion
        #region == 产线坐标
        [Description("规格不能为空")]
        SpecIsEmpty = 9100055,
        #endregion

        #region == 工艺导入
        [Description("料号不能为空")]
        SNIsEmpty = 9100056,
        #endregion
        #region == 工厂资产
        [Description("供应商不能为空")]
        SupplierIsEmpty = 9100057,

        [Description("固定资产编号不能为空")]
        AssetsNoIsEmpty = 9100058,

        [Description("设备类型不能为空")]
        MachineNCIsEmpty = 9100059,

        /// <summary>
        /// This pairs with MachineParentTypeIsEmpty (9100009): the descriptions mark the level-one
        /// and level-two machine classifications. The two codes are far apart because numbers run
        /// in declaration order, not by topic.
        /// </summary>
        [Description("设备分类(二级)不能为空")]
        MachineChildTypeIsEmpty = 9100060,

        [Description("类别不能为空")]
        TypeIsEmpty = 9100061,
        /// <summary>
        /// The message says only "name cannot be empty" and does not mention the supplier, so users
        /// get no hint of which name is missing.
        /// </summary>
        [Description("名称不能为空")]
        SupplierNameIsEmpty = 9100062,

        [Description("公司名称不能为空")]
        CompanyNameIsEmpty = 9100063,

        [Description("公司地址不能为空")]
        CompanyAddressIsEmpty = 9100064,

        [Description("联系人不能为空")]
        LinkmanIsEmpty = 9100065,

        [Description("电话不能为空")]
        TelephoneIsEmpty = 9100066,
        #endregion

        [Description("工单类型不能为空")]
        WorkOrderTypeIsEmpty = 9100067,

        #region == KPI
        [Description("KPI指标不能为空")]
        KpiItemIsEmpty = 9100068,

        [Description("周期不能为空")]
        CycleIsEmpty = 9100069,

        [Description("目标值不能为空")]
        TargetValIsEmpty = 9100070,

        [Description("单位不能为空")]
        UnitIsEmpty = 9100071,

        [Description("判断逻辑不能为空")]
        ConditionIsEmpty = 9100072,

        [Description("显示位置不能为空")]
        PositionIsEmpty = 9100073,

        [Description("颜色不能为空")]
        ColorIsEmpty = 9100074,

        /// <summary>
        /// This is the highest value. An int cast to ImportEnum outside 0, 1 and 9100000–9100075
        /// still compiles and runs but matches no member. In that case Enum.IsDefined returns false
        /// and ToString yields the bare number.
        /// </summary>
        [Description("实际值不能为空")]
        ActValIsEmpty = 9100075,
        #endregion
    }
}
