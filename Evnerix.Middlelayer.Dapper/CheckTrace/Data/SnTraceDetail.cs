/*
 * Holds one measured item of a trace record, linked to it through TraceID; Value is nullable to
 * match the nullable Value column of the detail table layout.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Dapper.CheckTrace.Data
{
    /// <summary>
    /// 条码履历明细
    /// </summary>
    public class SnTraceDetail
    {
        public long ID { get; set; }

        public long TraceID { get; set; }

        public int ItemID { get; set; } = 0;

        public string ItemName { get; set; } = string.Empty;

        public string Result { get; set; }

        public double? Value { get; set; }

        public string SN { get; set; }
    }
}
