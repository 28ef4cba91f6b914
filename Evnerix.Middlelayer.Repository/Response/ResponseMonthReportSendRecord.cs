/*
 * One flat row with an id, a name, an int cycle, a remark and the sending user's name, and the
 * send time held both as a DateTime and as a string.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 月报发送记录 row: send_time formatted, sendTime for sorting.
    /// </summary>
    public class ResponseMonthReportSendRecord
    {
        public int id { get; set; }
        public string name { get; set; }
        public int cycle { get; set; }
        public string remark { get; set; }
        public DateTime sendTime { get; set; }
        public string send_time { get; set; }
        public string user_name { get; set; }
    }
}
