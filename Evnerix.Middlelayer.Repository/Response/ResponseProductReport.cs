/*
 * One flat row that joins a report entry to its process, product, station and worker. It holds int
 * counts for output, good pieces and the two waste kinds, and an int status.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 报工记录 row with its process; times converted from unix seconds.
    /// </summary>
    public class ResponseProductReport
    {
        public int id { get; set; }
        public string code { get; set; }
        public string draw_number { get; set; }
        public string product_code { get; set; }
        public string product_name { get; set; }
        public int processId { get; set; }
        public string process { get; set; }
        public string processType { get; set; }
        public int station { get; set; }
        public int uid { get; set; }
        public string worker_code { get; set; }
        public string worker_name { get; set; }
        public int output { get; set; }
        public int okcount { get; set; }
        public int industrial_waste { get; set; }
        public int material_waste { get; set; }
        public int status { get; set; }
        /// <summary>
        /// The DateTime properties are non-nullable, so a value that is never set holds
        /// default(DateTime), which is DateTime.MinValue, rather than null.
        /// </summary>
        public DateTime time { get; set; }
        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }
    }
}
