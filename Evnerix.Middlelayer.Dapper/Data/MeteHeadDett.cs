/*
 * Property bag with no logic, shaped like MeteHeadDe. In place of the temperature, pressure and
 * flow fields it carries Times, ToolsCount, StartSum, EndSum, SumDiff and SumPrecent. Nothing here
 * derives SumDiff or SumPrecent from the sums.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class MeteHeadDett
    {
        public int HeadId { get; set; }
        public string Frequency { get; set; }
        public string Times { get; set; }
        public decimal ToolsCount { get; set; }
        public decimal StartSum { get; set; }
        public decimal EndSum { get; set; }
        public decimal SumDiff { get; set; }
        public decimal SumPrecent { get; set; }
        public string baseNumber { get; set; }
        public string State { get; set; }
        public DateTime Createtime { get; set; }
        public int Operater { get; set; }
        public int id { get; set; }
    }
}
