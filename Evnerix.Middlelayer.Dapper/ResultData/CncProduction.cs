/*
 * Holds one production record for a machine: the yield against a program code, the record and
 * update times, a grouping id, a start and end time, a comment and the cycle time.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public class CncProduction : ResultEntityBase
    {

        public int machineID { get; set; }

        public int yield { get; set; }

        public string programCode { get; set; }

        public DateTime dataTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public int status { get; set; }

        public int GroupedId { get; set; }
        
        public DateTime StartTime { get; set; }
        
        public DateTime EndTime { get; set; }

        public string comment { get; set; }

        public double CycleTime { get; set; }
    }
}
