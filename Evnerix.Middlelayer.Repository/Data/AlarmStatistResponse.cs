/*
 * Shapes alarm-statistics responses. AlarmStatistBase holds five integer series, and
 * AlarmStatistResult and AlarmStatistNameResult each add one string list (datetime or name) whose
 * entries sit beside those series by index. AlarmStatistFinalResult pairs one of each, and
 * AlarmStatistAll carries a time string with a list of per-item records. The constructors create
 * the lists empty.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 报警统计所有返回值
    /// </summary>
    public class AlarmStatistFinalResult {

        /// <summary>
        /// 报警类型数值
        /// </summary>
        public AlarmStatistResult data1 { get; set; }
        /// <summary>
        /// 设备名称数值
        /// </summary>
        public AlarmStatistNameResult data2 { get; set; }
    }
    /// <summary>
    /// 统计返回值(所有)
    /// </summary>
    public class AlarmStatistAll
    {
        public string time { get; set; }
        public List<ResponseToolAlarmStatisticsInfo> data { get; set; }
    }

    /// <summary>
    /// 统计返回值（报警类型）
    /// </summary>
    public class AlarmStatistResult : AlarmStatistBase
    {
        /// <summary>
        /// Nothing ties this list's length to the five series in the base class, so callers must
        /// keep them in step for index i to pair a label with its values.
        /// </summary>
        public List<string> datetime { set; get; }
        public AlarmStatistResult()
        {
            this.datetime = new List<string>();
        }
    }

    /// <summary>
    /// 统计返回值（机床）
    /// </summary>
    public class AlarmStatistNameResult : AlarmStatistBase
    {
        public List<string> name { get; set; }
        public AlarmStatistNameResult()
        {
            this.name = new List<string>();
        }
    }
    /// <summary>
    /// 统计返回值基础类
    /// </summary>
    public class AlarmStatistBase
    {
        /// <summary>
        /// 主轴报警数值
        /// </summary>
        public List<int> zl { set; get; }
        /// <summary>
        /// 伺服报警数值
        /// </summary>
        public List<int> sm { set; get; }
        /// <summary>
        /// P/S报警数值
        /// </summary>
        public List<int> ms { get; set; }
        /// <summary>
        /// OT超程报警数值
        /// </summary>
        public List<int> bz { get; set; }
        /// <summary>
        /// MCP信号报警数值
        /// </summary>
        public List<int> dd { get; set; }

        /// <summary>
        /// Runs before the derived constructors, so a new AlarmStatistResult or
        /// AlarmStatistNameResult starts with all six lists empty and non-null. The public setters
        /// still let a caller or deserializer replace any list with null.
        /// </summary>
        public AlarmStatistBase()
        {
            this.zl = new List<int>();
            this.sm = new List<int>();
            this.ms = new List<int>();
            this.bz = new List<int>();
            this.dd = new List<int>();
        }
    }

}
