/*
 * Data models for machine run state, OEE and production reporting. MachineRunningState is the
 * outer container: its constructor creates the data dictionary and a LastData whose own
 * constructor creates the MachineState list, so both start non-null. The remaining classes carry
 * status holds, per-state time totals, yields, reports and time ranges. Only OeeDetailEntity
 * computes anything, deriving OEE from three rounded factors.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Share.Models
{
    public class MachineRunningState
    {
        public int companyid { get; set; }
        public int projectid { get; set; }
        public System.Collections.Generic.List<int> ids { get; set; }
        public System.Collections.Generic.List<int> machines { get; set; }
        public string startTime { get; set; }
        public string endTime { get; set; }
        public object zy_data { get; set; }
        public string iszy { get; set; }
        public LastData last_data { get; set; }
        /// <summary>
        /// ret starts at 1, while LastData.ret starts at the int default of 0.
        /// </summary>
        public int ret { get; set; } = 1;
        public System.Collections.Generic.Dictionary<int, object> data { get; set; }

        /// <summary>
        /// Creates empty ids, machines and data collections and a fresh LastData; zy_data and the
        /// string fields stay null.
        /// </summary>
        public MachineRunningState()
        {
            this.ids = new System.Collections.Generic.List<int>();
            this.machines = new System.Collections.Generic.List<int>();
            this.data = new System.Collections.Generic.Dictionary<int, object>();
            this.last_data = new LastData();
        }
    }

    public class LastData
    {
        /// <summary>
        /// msg is typed as System.Enum, so a value of any enum can be stored, and none is set by
        /// default.
        /// </summary>
        public System.Enum msg { get; set; }
        public int ret { get; set; }
        public System.Collections.Generic.List<MachineState> data { get; set; }

        public LastData()
        {
            this.data = new System.Collections.Generic.List<MachineState>();
        }
    }

    public class DataInfo
    {
        /// <summary>
        /// Every field, the ids included, is a string, so values keep whatever text form they were
        /// given.
        /// </summary>
        public string companyid { get; set; }
        public string machinecode { get; set; }
        public string machineid { get; set; }
        public string machinename { get; set; }
        public string op { get; set; }
        public string pop { get; set; }
        public string projectid { get; set; }
        public string sectionid { get; set; }
        public string sign_time { get; set; }
        public string signid { get; set; }
        public string username { get; set; }
    }
    /// <summary>
    /// Property initializers give the numbers 0 and the strings an empty value, but machinestatus
    /// has none and stays null until assigned.
    /// </summary>
    public class MachineState
    {
        public int MachineId { get; set; }
        public int section_id { get; set; }
        public int HoldTime { get; set; }
        public double FeedRatio { get; set; } = 0.0;

        public double FeedSpeed { get; set; } = 0;

        public string PN { get; set; } = string.Empty;
        public string SPN { get; set; } = string.Empty;
        public double SpindleLoad1 { get; set; } = 0;
        public double SpindleLoad2 { get; set; } = 0;
        public double SpindleLoad3 { get; set; } = 0;
        public double SpindleLoad4 { get; set; } = 0;
        public double SpindleSpeed1 { get; set; } = 0;
        public double SpindleSpeed2 { get; set; } = 0;
        public double SpindleSpeed3 { get; set; } = 0;
        public double SpindleSpeed4 { get; set; } = 0;

        public double SpindleRatio { get; set; } = 0;
        public int Staus { get; set; } = 0;

        public string machineTitle { get; set; } = string.Empty;

        public string title { get; set; } = string.Empty;
        public int x { get; set; }
        public int y { get; set; }
        public System.Collections.Generic.List<MachineStatusSummarys> machinestatus { get; set; }
    }

    /// <summary>
    /// Neither list is created here, so both are null until assigned.
    /// </summary>
    public class RequestSectionList
    {
        public System.Collections.Generic.List<MachineState> listmst { get; set; }
        public System.Collections.Generic.List<int> sectionIds { get; set; }
    }

    public class MachineIdList
    {
        public int MachineId { get; set; }
        public int section_id { get; set; }
    }

    /// <summary>
    /// Flattened state with a single spindle speed and display names for machine and section; the
    /// strings default to empty.
    /// </summary>
    public class MachineStateSimple
    {
        public int MachineId { get; set; }
        public double FeedRatio { get; set; } = 0;
        public string PN { get; set; } = string.Empty;
        public double SpindleSpeed { get; set; } = 0.0;
        public double SpindleRatio { get; set; } = 0;
        public int Status { get; set; } = 0;

        public string MachineName { get; set; } = string.Empty;
        public string SectionName { get; set; } = string.Empty;
    }

    /// <summary>
    /// Six states, each stored as a time value and a rate; the rates are stored as given, not
    /// computed from the times here.
    /// </summary>
    public class MachineStateTimeCount
    {
        public double shutdown { get; set; }
        public double shutdownrate { get; set; }
        public double running { get; set; }
        public double runningrate { get; set; }
        public double debugging { get; set; }
        public double debuggingrate { get; set; }
        public double linechange { get; set; }
        public double linechangerate { get; set; }
        public double free { get; set; }
        public double freerate { get; set; }
        public double fault { get; set; }
        public double faultrate { get; set; }
    }
    /// <summary>
    /// start_time and end_time are ints while time_span is a double; the work-mode, user and remark
    /// fields default to 0 or empty.
    /// </summary>
    public class MachineStatusHold
    {
        public int end_time { get; set; }
        public int machine_status { get; set; }
        public int start_time { get; set; }
        public double time_span { get; set; }
        public int workModeId { get; set; } = 0;
        public string workMode { get; set; } = string.Empty;
        public int workModeParentId { get; set; } = 0;
        public string workModeParent { get; set; } = string.Empty;
        public int isException { get; set; } = 0;
        public string remark { get; set; } = string.Empty;
        public string userName { get; set; } = string.Empty;
        public int userId { get; set; } = 0;
        public int isFake { get; set; } = 0;
    }
    public class MachineStatusTime
    {
        public Common.MachineRunningStatus Status { get; set; }
        public double TimeSpan { get; set; }
    }
    public class MachineYield
    {
        public int machine_id { get; set; }
        public string machine_name { get; set; }
        public string route_name { get; set; }
        public string product_name { get; set; }
        public string program_code { get; set; }
        public int yield { get; set; }
        public string title { get; set; }
        public string timerange { get; set; }
        public double totaltime { get; set; }
        public double averagetime { get; set; }
        /// <summary>
        /// efficiency defaults to 100 and oee to 0 when not set.
        /// </summary>
        public double efficiency { get; set; } = 100;
        public double oee { get; set; } = 0;
    }

    /// <summary>
    /// Run and Sum are stored values that the OEE calculation doesn't use.
    /// </summary>
    public class OeeDetailEntity
    {
        public double Run { get; set; }
        public double Sum { get; set; }
        public double OEE1 { get; private set; }
        public double OEE2 { get; private set; }
        public double OEE3 { get; private set; }
        public double OEE { get; set; }

        /// <summary>
        /// Each factor is rounded to two places, then OEE is their product divided by 10000 and
        /// rounded again, so three factors of 100 give 100. Example: 80, 90 and 95 give 684000,
        /// divided by 10000 is 68.4; the defaults 0, 100 and 100 give 0. OEE has a public setter,
        /// so a later assignment can make it differ from the three factors.
        /// </summary>
        public OeeDetailEntity(double oee1 = 0, double oee2 = 100, double oee3 = 100)
        {
            OEE1 = System.Math.Round(oee1, 2);
            OEE2 = System.Math.Round(oee2, 2);
            OEE3 = System.Math.Round(oee3, 2);
            OEE = System.Math.Round(OEE1 * OEE2 * OEE3 / 10000, 2);
        }
    }

    public class ProductionTimeInfo
    {
        public int id { get; set; }

        public int sectionid { get; set; }

        public string type { get; set; }

        public string bing_time { get; set; }

        public string end_time { get; set; }

        /// <summary>
        /// add_time is a required DateTime, while edit_time is nullable and bing_time and end_time
        /// are kept as strings.
        /// </summary>
        public DateTime add_time { get; set; }

        public DateTime? edit_time { get; set; }

        public string founder { get; set; }

        public int projectid { get; set; }

        public int machineid { get; set; }

        public int typeid { get; set; }

        public int status { get; set; }
    }
    public class ProductReport
    {
        /// <summary>
        /// Counts, cycle time and start and end times are ints, while ReportTime is a string.
        /// </summary>
        public int ActualOutput { get; set; }
        public int NokNumber { get; set; }
        public string ProductDrawCode { get; set; }
        public int MachineId { get; set; }
        public int CycleTime { get; set; }
        public double UpdownBesat { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int UserId { get; set; }
        public string OrderNumber { get; set; }
        public string ProductName { get; set; }
        public string ReportTime { get; set; }
        public int PlanId { get; set; }
        public string WorkCode { get; set; }
        public int Time { get; set; }
    }

    public class ProgramYield
    {
        public string startTime { get; set; }
        public string endTime { get; set; }
        public string programNo { get; set; }
        public int yield { get; set; }
        public int machineId { get; set; }
        public double totaltime { get; set; }
        public double averagetime { get; set; }
        public string comment { get; set; }
        /// <summary>
        /// isprogram defaults to 1 and color to #55AA55 unless set.
        /// </summary>
        public int isprogram { get; set; } = 1;

        public string color { get; set; } = "#55AA55";
    }

    public class ProgramColor
    {
        public string programNo { get; set; }
        public string color { get; set; }
    }

    public class TimeRange
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Stores both ends as given, with no check that start comes before end; there is no
        /// parameterless constructor.
        /// </summary>
        public TimeRange(DateTime start, DateTime end)
        {
            this.StartTime = start;
            this.EndTime = end;
        }
    }
}
