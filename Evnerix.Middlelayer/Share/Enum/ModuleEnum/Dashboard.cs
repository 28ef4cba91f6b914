using System.ComponentModel;

namespace Evnerix.Middlelayer.Share.Enum.ModuleEnum
{
    /// <summary>
    /// Cn is 0, so a default DashboardEnum selects the China-wide view.
    /// </summary>
    public enum DashboardEnum
    {
        /// <summary>
        /// 中国区动态
        /// </summary>
        [Description("中国区动态")]
        Cn = 0,
        /// <summary>
        /// 工厂动态
        /// </summary>
        [Description("工厂级动态")]
        Fatory = 1,
        /// <summary>
        /// 通道动态
        /// </summary>
        [Description("通道级动态")]
        Chanel = 2,
        /// <summary>
        /// 安灯动态
        /// </summary>
        [Description("安灯动态")]
        Andon = 3
    }

    /// <summary>
    /// Default (0) has no Description, so a Description lookup returns nothing for it. Code that
    /// builds labels from Descriptions must skip it. Per its comment, this value means the
    /// indicator is not queried.
    /// </summary>
    public enum DashboardTotalRate
    {
        /// <summary>
        /// 默认（不指标不去查询）
        /// </summary>
        Default = 0,
        /// <summary>
        /// OEE
        /// </summary>
        [Description("OEE")]
        OEE = 1,
        /// <summary>
        /// 准时交付率
        /// </summary>
        [Description("准时交付率")]
        Delivery = 2,
        /// <summary>
        /// 客户投诉数
        /// </summary>
        [Description("客户投诉数")]
        Complaint = 3,
        /// <summary>
        /// 零事故天数
        /// </summary>
        [Description("零事故天数")]
        ZeroAcciden = 4,

        /// <summary>
        /// 产量达成率
        /// </summary>
        [Description("产量达成率")]
        YieldAchieved = 5,

        /// <summary>
        /// 实际产量
        /// </summary>
        [Description("实际产量")]
        ActYeid = 6,

        /// <summary>
        /// 合格率
        /// </summary>
        [Description("合格率")]
        Qualified = 7,
        /// <summary>
        /// 报废率
        /// </summary>
        [Description("报废率")]
        Waste = 8,
        /// <summary>
        /// 返工数
        /// </summary>
        [Description("返工数")]
        Rework = 9,
        /// <summary>
        /// OEE八大损失分布
        /// </summary>
        [Description("OEE八大损失分布")]
        OEEdestory = 10,
        /// <summary>
        /// 设备MTTR
        /// </summary>
        [Description("设备MTTR")]
        MTTR = 11,
        /// <summary>
        /// 设备MTBF
        /// </summary>
        [Description("设备MTBF")]
        MTBF = 12,
        /// <summary>
        /// 设备维护
        /// </summary>
        [Description("设备维护")]
        Maintance = 13,
        /// <summary>
        /// 设备故障时间
        /// </summary>
        [Description("设备故障停机时间")]
        FultTime = 14
    }
}
