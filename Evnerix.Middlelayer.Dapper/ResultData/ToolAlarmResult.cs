/*
 * Describes a tool alarm on a machine spindle and cutter location: the program number, the alarm
 * time, the message and grade, the used life, the tool state and the record type.
 */
namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public class ToolAlarmResult : ResultEntityBase
    {
        /// <summary>
        ///     机床名称
        /// </summary>
        public string machine_name { get; set; }


        /// <summary>
        ///     机床编号
        /// </summary>
        public int machine_id { get; set; }

        /// <summary>
        ///     设备编码
        /// </summary>
        public string machine_code { get; set; }

        /// <summary>
        ///     主轴
        /// </summary>
        public string spindle_name { get; set; }

        public string cutter_location_name { get; set; }

        public string program_no { get; set; }

        /// <summary>
        /// The alarm time is held twice, as text here and as an integer in alarmtime. These are
        /// separate properties and nothing in this class keeps them in step.
        /// </summary>
        public string alarm_time { get; set; }
        public int alarmtime { get; set; }

        public string error_msg { get; set; }

        public int alarm_grade { get; set; }

        public int used_life { get; set; }

        public int tool_state { get; set; }
        public int record_type { get; set; }
    }
}
