/*
 * Maps one row of table evnerix_mid_dashboard: for a machine, a Date and an Hour, five double
 * values named after the machine states.
 */
using Evnerix.CommonArchitect.DapperExtense;
using System;

namespace Evnerix.DW.Demo.Entity
{
    [Table(TableName = "evnerix_mid_dashboard")]
    public class SliceSateTotal
    {
        [IncrementKey()]
        public int id { get; set; }
        public int MachineID { get; set; }
        public DateTime Date { get; set; }
        public DateTime Hour { get; set; }
        /// <summary>
        /// These five doubles match the StatusEnum member names, but nothing in this class links a
        /// column to an enum value.
        /// </summary>
        public double Shutdown { get; set; }
        public double Run { get; set; }
        public double Debug { get; set; }
        public double Free { get; set; }
        public double Fault { get; set; }
    }
}
