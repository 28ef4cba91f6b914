using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    /// <summary>
    /// One yield record of a machine in a section (a row of evnerix_location_yield).
    /// </summary>
    public class LocationYield : ResultEntityBase
    {
        public int machineID { get; set; }

        public int sectionID { get; set; }

        public DateTime dataTime { get; set; }

        public DateTime startTime { get; set; }

        public DateTime endTime { get; set; }

        /// <summary>
        /// Loss type; 0 means not classified.
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// Yield lost against the expected yield.
        /// </summary>
        public double subtraction { get; set; }

        public string workOrderId { get; set; }

        public int editor { get; set; }

        public int edit_time { get; set; }
    }

    /// <summary>
    /// Yield records read by section.
    /// </summary>
    public class LocationYields : LocationYield
    {
    }
}
