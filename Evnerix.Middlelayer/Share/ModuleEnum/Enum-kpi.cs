using System.ComponentModel;

namespace Evnerix.Middlelayer.Share.ModuleEnum
{
    /// <summary>
    /// KPI与关联KPI的关系自动关联时间的间隙：日，周，月，季，年
    /// </summary>
    public enum KpiAutoRelationInterval
    {
        /// <summary>
        /// 天
        /// </summary>
        [Description("天")]
        Day = 1,
        /// <summary>
        /// 周
        /// </summary>
        [Description("周")]
        Week = 2,
        /// <summary>
        /// 月
        /// </summary>
        [Description("月")]
        Month = 3,
        /// <summary>
        /// 季
        /// </summary>
        [Description("季")]
        Quarter = 4,
        /// <summary>
        /// 年
        /// </summary>
        [Description("年")]
        Year = 5
    }

    /// <summary>
    /// KPI的条件：大于，小于，大于等于，小于等于
    /// </summary>
    public enum KpiCondition
    {
        /// <summary>
        /// 大于
        /// </summary>
        [Description("实际值>目标值")]
        Large = 0,
        /// <summary>
        /// 小于
        /// </summary>
        [Description("实际值<目标值")]
        Less = 1,
        /// <summary>
        /// 大于等于
        /// </summary>
        [Description("实际值>=目标值")]
        LargeEq = 2,
        /// <summary>
        /// 小于等于
        /// </summary>
        [Description("实际值<=目标值")]
        LessEq = 3
    }

    /// <summary>
    /// KPI统计周期　　1年、2季、3月、4周、5日
    /// </summary>
    public enum KpiCycleEnum
    {
        /// <summary>
        /// 1年
        /// </summary>
        [Description("年")]
        Year = 1,
        /// <summary>
        /// 2季
        /// </summary>
        [Description("季")]
        Quarter = 2,
        /// <summary>
        /// 3月
        /// </summary>
        [Description("月")]
        Month = 3,
        /// <summary>
        /// 4周
        /// </summary>
        [Description("周")]
        Week = 4,
        /// <summary>
        /// 5日
        /// </summary>
        [Description("日")]
        Day = 5
    }

    /// <summary>
    /// KPI异常处理状态
    /// </summary>
    public enum KpiExecption
    {
        /// <summary>
        /// 默认状态：待处理
        /// </summary>
        [Description("待处理")]
        Default = 1,
        /// <summary>
        /// 指定工单时，使用此状态
        /// </summary>
        [Description("处理中")]
        Processing = 2,
        /// <summary>
        /// 处理完成
        /// </summary>
        [Description("处理完成")]
        Complated = 3

    }

    /// <summary>
    /// 是否已推送
    /// </summary>
    public enum KpiMsgPushType
    {
        /// <summary>
        /// 未外发消息
        /// </summary>
        [Description("未触发")]
        None = 0,
        /// <summary>
        /// 已经外发
        /// </summary>
        [Description("已触发")]
        Done = 1
    }

    /// <summary>
    /// 消息推送级别
    /// </summary>
    public enum KpiPushSettingLevel
    {
        /// <summary>
        /// 消息推送级别首次
        /// </summary>
        [Description("第一级")]
        First = 1,
        /// <summary>
        /// 消息推送级别第二次
        /// </summary>
        [Description("第二级")]
        Second = 2,
        /// <summary>
        /// 消息推送级别第三次
        /// </summary>
        [Description("第三级")]
        Three = 3,
        /// <summary>
        /// 消息推送级别第四次
        /// </summary>
        [Description("第四级")]
        Four = 4
    }

    /// <summary>
    /// 消息推送类型
    /// </summary>
    public enum KpiPushSettingType
    {
        /// <summary>
        /// 异常未处理
        /// </summary>
        [Description("异常未处理")]
        Exception = 1,
        /// <summary>
        /// 异常已指定计划
        /// </summary>
        [Description("异常已指定计划")]
        Processing = 2,
        /// <summary>
        /// 异常处理结果
        /// </summary>
        [Description("异常处理结果")]
        Done = 3
    }

    /// <summary>
    /// KPI的结果：未维护，异常 正常
    /// </summary>
    public enum KpiTaskResult
    {
        /// <summary>
        /// 目标值或实际值为空
        /// </summary>
        [Description("未维护")]
        NoConfg = 1,
        /// <summary>
        /// 异常
        /// </summary>
        [Description("异常")]
        Exception = 2,
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 3
    }

    /// <summary>
    /// KPI任务类型：正常计算，异常处理
    /// </summary>
    public enum KpiTaskType
    {
        /// <summary>
        /// 正常
        /// </summary>
        [Description("正常")]
        Normal = 0,
        /// <summary>
        /// 异常
        /// </summary>
        [Description("异常")]
        Exception = 1
    }

    /// <summary>
    /// 更新的目标
    /// </summary>
    public enum KpiUpdValue
    {

        /// <summary>
        /// 更新实际值
        /// </summary>
        [Description("实际值")]
        Actval = 0,

        /// <summary>
        /// 更新备注
        /// </summary>
        [Description("备注")]
        Remark = 1,


        /// <summary>
        /// 目标值
        /// </summary>
        [Description("目标值")]
        TartgetVal = 2,

        /// <summary>
        /// 增加值，实际值为原有，用于零事故天数
        /// </summary>
        [Description("增加值")]
        AddVal = 3
    }
}
