/*
 * Names a department by departid and lists the GroupInfo entries attached to it, each with a
 * groupid and name. No attribute checks any field.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddProjectGroup
    {
        /// <summary>
        /// 部门ID
        /// </summary>
        public int departid { get; set; }

        /// <summary>
        /// Null when omitted, so callers must handle a missing list.
        /// </summary>
        public IEnumerable<GroupInfo> groups { get; set; }
    }

    public class GroupInfo
    {
        /// <summary>
        /// 组id
        /// </summary>
        public int groupid { get; set; }

        /// <summary>
        /// 组名
        /// </summary>
        public string name { get; set; }
    }
}
