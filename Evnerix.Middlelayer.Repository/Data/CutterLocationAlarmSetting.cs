/*
 * One cutter-location alarm setting tied to a program number, spindle and machine, with an alert
 * condition count, content text and a creation time held as a string.
 */
namespace Evnerix.Middlelayer.Repository.Data {
    public class CutterLocationAlarmSetting {
        public int id { get; set; }
        public string cutter_location_name { get; set; }
        public string programno { get; set; }
        public string spindle_name { get; set; }
        public int machine_id { get; set; }
        public string machine_name { get; set; }
        public string machine_code { get; set; }
        public int alert_condition_num { get; set; }

        public string content { get; set; }

        public string createtime { get; set; }
    }
}
