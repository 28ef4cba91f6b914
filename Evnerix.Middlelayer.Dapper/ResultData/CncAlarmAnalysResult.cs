/*
 * Holds one analysed alarm for a machine: its code, source, level and message, a start and end
 * time, a status, fault text fields and counters. The integer key id comes from ResultEntityBase.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public class CncAlarmAnalysResult: ResultEntityBase
    {
        public string code { get; set; }

        public int source { get; set; }

        public int machineId { get; set; }

        public DateTime Stime { get; set; }

        public string FaultType { get; set; }

        public int level { get; set; }

        public string message { get; set; }

        public DateTime Etime { get; set; }

        public int status { get; set; }

        public DateTime UpdateTime { get; set; }

        public string FaultContent { get; set; }

        public string FaultReason { get; set; }

        public string FaultSolution { get; set; }

        public string Remark { get; set; }

        public int AlertTimes { get; set; }
        
        public int IsFault { get; set; }

        /// <summary>
        /// Nullable, so an alarm that has not been marked reads as null, while the other time
        /// fields fall back to DateTime.MinValue when unset.
        /// </summary>
        public DateTime? MarkTime { get; set; }
    }

}
