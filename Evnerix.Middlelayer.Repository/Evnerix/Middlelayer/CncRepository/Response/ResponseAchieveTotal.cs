using System;

namespace Evnerix.Middlelayer.CncRepository.Response
{
    /// <summary>
    /// Flat result row for per-operator work-hour totals, keyed by user, shift and section for one
    /// business date; it carries only values and holds no database mapping of its own.
    /// </summary>
    public class ResponseAchieveTotal
    {
        /// <summary>
        /// 员工编号
        /// </summary>
        public string work_code { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public int userId { get; set; }
        /// <summary>
        /// 班次
        /// </summary>
        public string shift { get; set; }
        /// <summary>
        /// 班次ID
        /// </summary>
        public int shiftId { get; set; }
        /// <summary>
        /// 班组
        /// </summary>
        public string section { get; set; }
        /// <summary>
        /// 班组ID
        /// </summary>
        public int sectionId { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string usergroup { get; set; }
        /// <summary>
        /// user_workhour 工时
        /// user_offhour /负荷
        /// user_notworkhour /影响工时
        /// user_avemachine /平均机台数
        /// user_workeffect /工时效率
        /// </summary>
        public double workhour { get; set; }
        /// <summary>
        /// 负荷
        /// </summary>
        public double affecthour { get; set; }
        /// <summary>
        /// 平均机台数
        /// </summary>
        public double avemachine { get; set; }
        /// <summary>
        /// 工时效率
        /// </summary>
        public double workeffect { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime busidate { get; set; }
    }
}
