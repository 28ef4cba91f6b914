/*
 * Property bag with no logic: a HeadId, a Frequency string, and decimal temperature, pressure and
 * flow values with FlowDiff and FlowPrecent alongside. It also holds baseNumber, a string State,
 * Createtime and an integer Operater.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
  public  class MeteHeadDe
    {
        public int HeadId { get; set; }
        public string Frequency { get; set; }
        public decimal Temperature { get; set; }
        public decimal Pressure { get; set; }
        public decimal FlowStandard { get; set; }
        public decimal FlowData { get; set; }
        public decimal FlowDiff { get; set; }
        public decimal FlowPrecent { get; set; }
        public string baseNumber { get; set; }
        public string State { get; set; }
        public DateTime Createtime { get; set; }
        public int Operater { get; set; }
        public int id { get; set; }
    }
}
