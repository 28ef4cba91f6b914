/*
 * A flat row with an int id and three strings for page code, title and description; it carries
 * data only.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 报表页 list row.
    /// </summary>
    public class ResponseGetDashboardPage
    {
        public int id { get; set; }
        public string page_code { get; set; }
        public string page_title { get; set; }
        public string description { get; set; }
    }
}
