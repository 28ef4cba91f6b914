/*
 * A flat row of working-group columns: ids, a name, creation and start dates, an int interval, and
 * member and shift references.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 轮班组 list row (the columns of evnerix_project_working_group).
    /// </summary>
    public class ResponseGetWorkingGroups
    {
        public int id { get; set; }
        public string name { get; set; }
        public DateTime create_time { get; set; }
        public int creator_mid { get; set; }
        public int project_id { get; set; }
        public DateTime start_date { get; set; }
        public int section_id { get; set; }
        /// <summary>
        /// user_mids and shift_ids hold their values as single strings rather than collections, so
        /// callers work with the raw text.
        /// </summary>
        public string user_mids { get; set; }
        public int interval { get; set; }
        public string shift_ids { get; set; }
    }
}
