using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    /// <summary>
    /// Power, temperature and humidity reading for one machine at one time.
    /// </summary>
    public class CNCElcTempHum : ResultEntityBase
    {
        /// <summary>
        /// 机床ID
        /// </summary>
        public int mn { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime t { get; set; }
        /// <summary>
        /// 电量
        /// </summary>
        public double elc { get; set; }
        /// <summary>
        /// 温度
        /// </summary>
        public int temp { get; set; }
        /// <summary>
        /// 湿度
        /// </summary>
        public int hum { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public int type { get; set; }



        public DateTime UpdateTime { get; set; }


    }
}
