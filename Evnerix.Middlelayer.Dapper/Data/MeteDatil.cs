/*
 * Receives rows of the CircuitBoardData table. InspectionDtRepostiory.GetMeteCircuits runs select
 * *, and Dapper fills each property whose name matches a column, ignoring case, so renaming a
 * property stops it being filled. Numeric fields are decimal, while the pulse fields and remark
 * are strings. A property with no matching column keeps its default value. Createtime maps from
 * the CreateTime column that the query filters and sorts on.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.Data
{
    public class MeteDatil
    {
        public string headNumber { get; set; }
        public decimal Waste { get; set; }
        public string A1 { get; set; }
        public string A2 { get; set; }
        public decimal Adjust4mA { get; set; }
        public decimal Adjust20mA { get; set; }
        public decimal Temperature { get; set; }
        public decimal Pressure { get; set; }
        public decimal StdFlow { get; set; }
        public decimal Velocity100 { get; set; }
        public decimal ElectricCurren100 { get; set; }
        public string IcPulse100 { get; set; }
        public string PoPulse100 { get; set; }
        public decimal Velocity1000 { get; set; }
        public decimal ElectricCurren1000 { get; set; }
        public string IcPulse1000 { get; set; }
        public string PoPulse1000 { get; set; }
        public decimal tempFiled1 { get; set; }
        public decimal tempFiled12 { get; set; }
        public string remark { get; set; }
        public int State { get; set; }
        public DateTime Createtime { get; set; }
        public string Operater { get; set; }
        public string baseNumber { get; set; }
        public string CreateDate { get; set; }
    }
}
