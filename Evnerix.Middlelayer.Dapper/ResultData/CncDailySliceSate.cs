using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    /// <summary>
    /// Time spent per state for one machine on one day; each summary names the state code it
    /// totals.
    /// </summary>
    public class CncDailySliceSate : ResultEntityBase
    {
        /// <summary>
        ///     日期
        /// </summary>
        public DateTime date { get; set; }

        /// <summary>
        /// 设备ID
        /// </summary>
        public int machineID { get; set; }


        /// <summary>
        ///     运行
        ///     <value>1</value>
        /// </summary>
        public double run { get; set; }

        /// <summary>
        ///     调试
        ///     <value>2</value>
        /// </summary>
        public double debug { get; set; }

        /// <summary>
        ///     等待
        ///     <value>3</value>
        /// </summary>
        public double free { get; set; }

        /// <summary>
        ///     故障
        ///     <value>4</value>
        /// </summary>
        public double fault { get; set; }

        /// <summary>
        ///     关机
        ///     <value>5</value>
        /// </summary>
        public double shutdown { get; set; }

        /// <summary>
        ///     待料
        ///     <value>6</value>
        /// </summary>
        public double changeline { get; set; }
    } 
}
