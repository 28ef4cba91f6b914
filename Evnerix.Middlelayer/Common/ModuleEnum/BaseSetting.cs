/*
 * Holds two enums of numbered base settings. BaseSetting gives each option a Chinese description,
 * and BaseSettingEnum has short names only. Most numbers line up between the two, but the names do
 * not always match.
 */
using System.ComponentModel;

namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum BaseSetting
    {
        /// <summary>
        /// Each member's number is the option's key, and its Description is the label; for example,
        /// 1 collects machining data by time period without an SN.
        /// </summary>
        [Description("根据时间段收集机加工 无SN")]
        TrackMachineDatawithTime = 1,

        [Description("不更新当前过站状态")]
        TrackNotChk_SN = 2,

        [Description("保存Trace时当前工站 真实SN机加工数据")]
        MachineDataWithSaveTrace = 3,

        [Description("打标SN时保存粗材号")]
        Station_SaveCoarse = 4,

        [Description("CreateSn时根据虚拟SN 收集当前工站之前机加工数据")]
        MachineData_With_Vsn = 5,

        [Description("收集非机加工设备状态")]
        CollectionMachineState = 6,

        [Description("生成SN 时保存粗材数据")]
        SaveResultCreateSn = 7,

        [Description("刻印检查粗材寿命")]
        UseCoarseLifeCreaetSn = 8,

        [Description("调试/报废工件不能过站")]
        NotAllowDebugSn = 9,

        [Description("保存过站信息前先创建SN")]
        CreateSNbeforeSaveTrace = 10,

        [Description("收集清洗机数据")]
        ClearDataCollection = 11,

        [Description("打包检查过期时间")]
        EnalbePackingCheckDay = 12,

        [Description("保存TraceInfor时 真实SN 收集当前工站之前机加工数据")]
        CollectMachineData = 13,

        [Description("收集动平衡数据")]
        CollectBalanceData = 14,

        [Description("VSN设备")]
        VSN_OF_Machine = 15,

        [Description("Balance设备")]
        Balance_OF_Machine=16,

        [Description("打标刻印 收集打标前关联工艺组 机加工")]
        Combo_Routing_Machine = 17,

        [Description("工艺组1")]
        Combo_One_Machine= 18,

        [Description("工艺组2")]
        Combo_Two_Machine = 19,

        [Description("取消报工前首检")]
        Cancel_InspectionFirst = 20,
    }

    /// <summary>
    /// Casting a BaseSetting to this enum by number maps 12 EnalbePackingCheckDay to GetSectionID
    /// and 14 CollectBalanceData to TrackNoFirstCheck. The numbers 15 to 20 have no member here.
    /// </summary>
    public enum BaseSettingEnum
    {
        TrackMachine=1,
        TrackNoSn=2,
        TraceMongoDBSN=3,
        SaveCoarse=4,
        SaveVSN=5,
        NoCollectionMachineState=6,
        SaveResultCreateSn =7,
        UseCoarseLifeCreaetSn=8,
        NotAllowDebugSn=9,
        CreateSNbeforeSaveTrace=10,
        ClearDataCollection=11,        
        GetSectionID =12,

        /// <summary>
        /// 13 is skipped, so casting 13 gives an unnamed value.
        /// </summary>
        TrackNoFirstCheck= 14,
    }
}
