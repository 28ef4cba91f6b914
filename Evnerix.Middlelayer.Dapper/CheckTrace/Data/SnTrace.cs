/*
 * Carries one trace record per scanned code. Its fields match the columns that CreateTable defines
 * for the SnTraceTable layout, except ItemName, which has no column there and starts as an empty
 * string rather than null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Dapper.CheckTrace.Data
{
    /// <summary>
    /// 条码履历
    /// </summary>
    public class SnTrace
    {
        public long ID { get; set; }

        public int ProductID { get; set; }

        public int MaterialID { get; set; }

        public int SectionID { get; set; }

        public int MachineID { get; set; }

        public string WorkOrder { get; set; }

        public string SN { get; set; }

        public string Result { get; set; }

        public int UserID { get; set; }

        public int RouteID { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 检验类型0系统默认1段末检验
        /// </summary>
        public int CheckType { get; set; }
        public string ItemName { get; set; } = string.Empty;
    }
}
