namespace Evnerix.Middlelayer.Dapper.Data
{
    /// <summary>
    /// Tool alarm statistics row for one machine. Property names follow the result columns, so
    /// renaming one stops Dapper from filling it.
    /// </summary>
    public class ToolAlarmStatis
    {
        /// <summary>
        /// 机床ID
        /// </summary>
        public int MachineID { get; set; }
        /// <summary>
        /// 报错内容
        /// </summary>
        public string Error_msg { get; set; }
        /// <summary>
        /// 报警等级
        /// </summary>
        public int Alarm_grade { get; set; }
        /// <summary>
        /// 报警发生时间
        /// </summary>
        public int Alarmtime { get; set; }
        /// <summary>
        /// 主轴名称
        /// </summary>
        public string Spindle_name { get; set; }
        /// <summary>
        /// 刀号
        /// </summary>
        public string Cutter_location_name { get; set; }
        /// <summary>
        /// 加工程序
        /// </summary>
        public string Program_no { get; set; }
        /// <summary>
        /// 机床主轴切削利用率
        /// </summary>
        public int Usage { get; set; }
        /// <summary>
        /// 刀具使用率
        /// </summary>
        public int used_life { get; set; }
    }
}
