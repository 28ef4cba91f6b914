/*
 * Holds eight string properties, each a low or top bound for axis rate, axis speed, feed amount or
 * feed rate; nothing here parses or checks them.
 */
namespace Evnerix.Middlelayer.Share.Models
{
    public class MachineAlarm
    {
        public string axis_rate_low { get; set; }
        public string axis_rate_top { get; set; }
        public string axis_speed_low { get; set; }
        public string axis_speed_top { get; set; }
        public string feed_amount_low { get; set; }
        public string feed_amount_top { get; set; }
        public string feed_rate_low { get; set; }
        public string feed_rate_top { get; set; }
    }
}
