using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    /// <summary>
    /// One state period of one machine (a row of CNC_SliceSate), from StartTime to EndTime.
    /// </summary>
    public class CncSliceSate : ResultEntityBase
    {
        public int MachineID { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// MachineRunningStatus value: 0 to 4 the running states, 5 change-over, above 5 grinding.
        /// </summary>
        public int Status { get; set; }

        public int WordingModeId { get; set; }

        public string WordingName { get; set; }

        public string UserName { get; set; }

        public string Remark { get; set; }

        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Length in seconds, filled only by queries that compute it.
        /// </summary>
        public long Seconds { get; set; }
    }
}
