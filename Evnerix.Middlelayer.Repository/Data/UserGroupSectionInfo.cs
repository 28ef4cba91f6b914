using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 岗位 and the department it belongs to.
    /// </summary>
    public class UserGroupSectionInfo
    {
        public int groupID { get; set; }
        public string groupTitle { get; set; }
        public int sectionID { get; set; }
        public string sectionTitle { get; set; }
    }
}
