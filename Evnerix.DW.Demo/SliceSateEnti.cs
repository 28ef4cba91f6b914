/*
 * Maps one row of table CNC_SliceSate: a span from StartTime to EndTime during which a machine had
 * one Status, plus program, work mode, user and remark fields.
 */
using Evnerix.CommonArchitect.DapperExtense;
using System;


namespace Evnerix.DW.Demo{
    [Table(TableName = "CNC_SliceSate")]
    public class SliceSateEnti
    {
        [IncrementKey()]
        public int id { get; set; }
        public int MachineID { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Status is a plain int here; StatusEnum is not applied to it in this class.
        /// </summary>
        public int Status { get; set; }

        public string ProgramNum { get; set; }
        public int IsExist { get; set; }
        /// <summary>
        /// Only UpdateTime carries Ignore, and it is typed as string rather than DateTime.
        /// </summary>
        [Ignore]
        public string UpdateTime { get; set; }

        public int WordingModeId { get; set; }

        public string WordingName { get; set; }
        public string UserName { get; set; }
        public string Remark { get; set; }

        public int IsException { get; set; }
    }
}
