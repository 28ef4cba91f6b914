/*
 * Holds a report config: name, cycle with its day intervals, send time, first date, remark,
 * template, section ids as one string, user mids as a list and a product id.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetReportConfig
    {
        public int id { get; set; }

        public string name { get; set; }

        public int cycle { get; set; }

        public IList<string> day_interval { get; set; }

        public string send_time { get; set; }

        public string first_date { get; set; }

        public string remark { get; set; }

        public int template_id { get; set; }

        public string sectionids { get; set; }

        public IList<string> user_mids { get; set; }

        public int product_id { get; set; }
    }
}
