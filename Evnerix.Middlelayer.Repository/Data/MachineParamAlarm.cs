/*
 * Holds per-machine upper and lower limits for axis speed, axis rate, feed amount and feed rate,
 * each stored as a string.
 */
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Middlelayer.Repository.Data
{
    public class MachineParamAlarm : EntityBase
    {
        public int id { get; set; }
        public string machine_title { get; set; }
        public int project_id { get; set; }
        public int machine_id { get; set; }
        /// <summary>
        /// Because the limits are strings, they must be parsed before they can be compared with
        /// numbers. Nothing here checks that a top value exceeds its low value.
        /// </summary>
        public string axis_speed_top { get; set; }
        public string axis_speed_low { get; set; }
        public string axis_rate_top { get; set; }
        public string axis_rate_low { get; set; }
        public string feed_amount_top { get; set; }
        public string feed_amount_low { get; set; }
        public string feed_rate_top { get; set; }
        public string feed_rate_low { get; set; }
    }
}
