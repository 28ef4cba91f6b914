/*
 * A machine row whose string members start as empty strings rather than null, while its numeric
 * members default to 0.
 */
using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 设备: typeid refers to evnerix_project_machine_type, attribution to the machine's place in
    /// the attribution tree; time is a unix timestamp.
    /// </summary>
    public class evnerix_project_machine : ConfigEntityBase
    {
        public int projectid { get; set; }
        public string title { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        /// <summary>
        /// brand is an int code, unlike factory and model, which are free text.
        /// </summary>
        public int brand { get; set; }
        public string code { get; set; } = string.Empty;
        public int current_status { get; set; }
        public string factory { get; set; } = string.Empty;
        public string factory_code { get; set; } = string.Empty;
        public string image { get; set; } = string.Empty;
        public string ip { get; set; } = string.Empty;
        public int mid { get; set; }
        public string model { get; set; } = string.Empty;
        public string savedaycomment { get; set; } = string.Empty;
        /// <summary>
        /// savedays is text, not a number, so any day arithmetic has to parse it first.
        /// </summary>
        public string savedays { get; set; } = string.Empty;
        public int sorting { get; set; }
        public int time { get; set; }
        public int typeid { get; set; }
        /// <summary>
        /// made_date is a string, not a DateTime, so no date parsing or format check is applied to
        /// it.
        /// </summary>
        public string made_date { get; set; } = string.Empty;
        public int tool_count { get; set; }
        public int category { get; set; }
        public int attribution { get; set; }
        public int attribute { get; set; }
        public int machinelevel { get; set; }
        public string remarks { get; set; } = string.Empty;
        public string asset_code { get; set; } = string.Empty;
    }
}
