/*
 * Records one episode of a machine spindle parameter going out of range: the value with its upper
 * and lower limits, start and end times, length in seconds and a closed flag.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public class CncExceptionParamsSate : ResultEntityBase
    {
        public int MachineID { get; set; }
        public int Spindle { get; set; }
        public DateTime StartTime { get; set; }
        public int Type { get; set; }
        public int Values { get; set; }
        public int Uplimit { get; set; }
        public int Downlimit { get; set; }
        public int TotalSecond { get; set; }
        public int Closed { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
