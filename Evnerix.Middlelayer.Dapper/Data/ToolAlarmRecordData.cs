using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.Dapper.Data
{
    /// <summary>
    /// 刀具报警记录
    /// </summary>
    public class ToolAlarmRecordData
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int companyID { get; set; }
        /// <summary>
        /// 工厂ID
        /// </summary>
        public int projectID { get; set; }
        /// <summary>
        /// 机床ID
        /// </summary>
        public int machineID { get; set; }
        /// <summary>
        /// 主轴ID
        /// </summary>
        public int spindleID { get; set; }
        /// <summary>
        /// 程序号
        /// </summary>
        public string programNum { get; set; }
        /// <summary>
        /// 刀号
        /// </summary>
        public int toolNum { get; set; }
        /// <summary>
        /// 报警时间
        /// </summary>
        public int alarmTime { get; set; }
        /// <summary>
        /// 刀锯齿位置
        /// </summary>
        public int cycle_counter { get; set; }
        /// <summary>
        /// 报警类型
        /// </summary>
        public int alarmType { get; set; }
        /// <summary>
        /// 步序号
        /// </summary>
        public string BLX_step_number { get; set; }
        /// <summary>
        /// 下限值
        /// </summary>
        public string BLX_LL { get; set; }
        /// <summary>
        /// 上限值
        /// </summary>
        public string BLX_UL { get; set; }
        /// <summary>
        /// 极限下限值
        /// </summary>
        public string BLX_ult_LL { get; set; }
        /// <summary>
        /// 极限上限值
        /// </summary>
        public string BLX_ult_UL { get; set; }
        /// <summary>
        /// 当前的监控值
        /// </summary>
        public string BLX_signal { get; set; }
        /// <summary>
        /// 当前异常监控值对应的每刀加工时间
        /// </summary>
        public string Trend_time { get; set; }
        /// <summary>
        /// 当前实际值,每刀的统计值
        /// </summary>
        public string Trend_feature { get; set; }
        /// <summary>
        /// 快速移动统计
        /// </summary>
        public string Trend_feature_out { get; set; }
        /// <summary>
        /// 切削移动统计
        /// </summary>
        public string Trend_feature_in { get; set; }
        /// <summary>
        /// 最大值统计
        /// </summary>
        public string Trend_feature_max { get; set; }
        /// <summary>
        /// 最大值统计 快速移动统计
        /// </summary>
        public string Trend_feature_max_out { get; set; }
        /// <summary>
        /// 最大值统计 切削移动统计
        /// </summary>
        public string Trend_feature_max_in { get; set; }
        /// <summary>
        /// 实际值上限
        /// </summary>
        public string Trend_UL { get; set; }
        /// <summary>
        /// 最大值上限
        /// </summary>
        public string Trend_max_UL { get; set; }
        /// <summary>
        /// 实际监控平均值
        /// </summary>
        public string Trend_avg { get; set; }
        /// <summary>
        /// 最大值监控平均值
        /// </summary>
        public string Trend_max_avg { get; set; }
        /// <summary>
        /// 换刀能量均值[电流]
        /// </summary>
        public string Trend_huandao { get; set; }
    }
}
