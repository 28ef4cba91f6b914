/*
 * A plain data shape with four settable members; rolename holds a name, not a role id.
 */
using System;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 后台管理员 (paged list row).
    /// </summary>
    public class AdminUser
    {
        public int id { get; set; }
        public string email { get; set; }
        public string nickname { get; set; }
        public string rolename { get; set; }
    }
}
