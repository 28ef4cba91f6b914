/*
 * Describes an alarm raised for a location by a rule, with type, exception, trigger, abnormal
 * time, status, start and end times and a work order. It does not derive from ResultEntityBase, so
 * it declares its own id.
 */
using System;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public class LocationAlarm
    {
        public int id { get; set; }

        public int sectionID { get; set; }

        public string machine { get; set; }

        public int type { get; set; }

        public int exception { get; set; }

        public int rule { get; set; }

        public int abnormal_time { get; set; }

        public int trigger { get; set; }


        /// <summary>
        /// Starts as an empty string, so a row that leaves parameter unset yields "" rather than
        /// null.
        /// </summary>
        public string parameter { get; set; } = "";

        public int status { get; set; }

        public DateTime start_time { get; set; }

        public DateTime end_time { get; set; }

        public string workOrderId { get; set; }

        public int pid { get; set; }

        public DateTime UpdateTime { get; set; }
    }

}
