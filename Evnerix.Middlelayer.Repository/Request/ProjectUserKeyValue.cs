using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Requests
{
    /// <summary>
    /// 人员信息键值: kid is the evnerix_project_user_info_key id.
    /// </summary>
    public class ProjectUserKeyValue
    {
        public int kid { get; set; }
        public string kvalue { get; set; }
    }
}
