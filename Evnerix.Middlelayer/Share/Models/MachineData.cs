/*
 * Result models for machine state timelines and yields. MachineCanvasParetoInfoResult holds a time
 * window with per-machine Canvas entries and Pareto items, and each Canvas carries status holds,
 * program yields and slice summaries for one machine. Each constructor here creates empty lists,
 * so those collections start non-null.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Share.Models
{
    /// <summary>
    /// One time point with six numeric values and six hour values; no code here relates them to
    /// each other.
    /// </summary>
    public class MachineSateCount
    {
        public string datetime { get; set; }
        public double num1 { get; set; }
        public double num2 { get; set; }
        public double num3 { get; set; }
        public double num4 { get; set; }
        public double num5 { get; set; }
        public double num6 { get; set; }
        public double hour1 { get; set; }
        public double hour2 { get; set; }
        public double hour3 { get; set; }
        public double hour4 { get; set; }
        public double hour5 { get; set; }
        public double hour6 { get; set; }
    }

    public class MachineCanvasParetoInfoResult
    {
        public MachineCanvasParetoInfoResult()
        {
            canvas = new List<Canvas>();
            pareto = new List<Pareto>();
        }

        public string startTime { get; set; }

        public string endTime { get; set; }

        public double total_time_span { get; set; }

        public IList<Canvas> canvas { get; set; }

        public IList<Pareto> pareto { get; set; }
    }

    public class Canvas
    {
        public Canvas()
        {
            list_msh = new List<MachineStatusHold>();
            programNos = new List<ProgramYield>();
            slicesummary = new List<Cnc.SliceSummary>();
        }

        public int machineID { get; set; }

        public string machineTitle { get; set; }

        public string t_end_time { get; set; }

        public string t_start_time { get; set; }

        public double t_time_Span { get; set; }

        public IList<MachineStatusHold> list_msh { get; set; }

        public IList<ProgramYield> programNos { get; set; }

        public IList<Evnerix.Middlelayer.Share.Models.Cnc.SliceSummary> slicesummary { get; set; }
    }

    public class MachineProgramNo
    {
        /// <summary>
        /// TimeRanges starts empty, while programNo, yield and machineId are left unset.
        /// </summary>
        public MachineProgramNo()
        {
            TimeRanges = new List<TimeRange>();
        }
        public string programNo { get; set; }

        public int yield { get; set; }

        public int machineId { get; set; }

        public List<TimeRange> TimeRanges { get; set; }
    }
}
