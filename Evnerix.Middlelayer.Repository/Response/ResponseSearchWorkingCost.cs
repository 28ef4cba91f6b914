using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// 工人成本 row with the name and department of its user group.
    /// </summary>
    public class ResponseSearchWorkingCost
    {
        public int id { get; set; }
        public int complex_id { get; set; }
        public string complex_name { get; set; }
        public int usergroup_id { get; set; }
        public string usergroup_name { get; set; }
        public int sectionid { get; set; }
        public decimal work_cost { get; set; }
    }
}
