/*
 * Plain data classes for machine summaries: machine identity with two section titles, per-machine
 * state durations for a Pareto chart, rest periods on a date, and per-status totals. Pareto's
 * constructor creating its list is the only logic.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Share.Models
{
    /// <summary>
    /// 设备基本信息与所属的两级工位名称
    /// </summary>
    public class MachineData
    {
        public int machine_id { get; set; }
        public string machine_code { get; set; }
        public string machine_name { get; set; }
        public string lastSectionTitle { get; set; }
        public string lastSecondSectionTitle { get; set; }
    }

    /// <summary>
    /// 单台设备的各状态时长(柏拉图)，列表在构造时创建
    /// </summary>
    public class Pareto
    {
        public Pareto()
        {
            // Creating the list here lets callers add entries at once without a null check, unless
            // the property is later set to null.
            listShutdownHoldTime = new List<ShutdownHoldTime>();
        }

        public int machineID { get; set; }
        public string machineTitle { get; set; }
        public double total { get; set; }
        public IList<ShutdownHoldTime> listShutdownHoldTime { get; set; }
    }

    public class ShutdownHoldTime
    {
        public string factor { get; set; }
        public string factorName { get; set; }
        public double timeSpan { get; set; }
    }

    /// <summary>
    /// 某天(Date)的一段休息时间
    /// </summary>
    public class RestTimeInfo
    {
        /// <summary>
        /// Leaves Date, StartTime and EndTime at DateTime.MinValue until they are set.
        /// </summary>
        public RestTimeInfo()
        { }

        /// <summary>
        /// Stores the values as given; nothing checks that start precedes end or that both fall on
        /// date.
        /// </summary>
        public RestTimeInfo(DateTime date, DateTime start, DateTime end)
        {
            Date = date;
            StartTime = start;
            EndTime = end;
        }

        public DateTime Date { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    /// <summary>
    /// 设备某状态的累计时长
    /// </summary>
    public class MachineStatusSummarys
    {
        public int status { get; set; }
        public double timeSpan { get; set; }
    }
}
