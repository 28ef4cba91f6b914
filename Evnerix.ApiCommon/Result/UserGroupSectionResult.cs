/*
 * Response shape for a group-to-section tree: the result holds groups, each group holds child
 * sections, and each child can hold more children of the same type. The constructors create empty
 * lists, and ret and msg default to 1 and an empty string, so a freshly built result reads as
 * success with no data.
 */
using System.Collections.Generic;

namespace Evnerix.ApiCommon.Result
{
    #region UserGroup
    public class UserGroupSectionResult : OtherObjectResult
    {
        /// <summary>
        /// 数据
        /// </summary>
        public IList<UserGroupSection> data { get; set; }
        /// <summary>
        /// 状态码，成功返回1
        /// </summary>
        public int ret { get; set; } = 1;
        /// <summary>
        /// 为空，说明成功，不为空则返回消息
        /// </summary>
        public string msg { get; set; } = string.Empty;

        public UserGroupSectionResult()
        {
            data = new List<UserGroupSection>();
        }
    }

    public class UserGroupSection
    {
        /// <summary>
        /// 组下工段
        /// </summary>
        public IList<UserGroupSectionChildrenInfo> children { get; set; }
        /// <summary>
        /// 组ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 组名称
        /// </summary>
        public string title { get; set; }

        public UserGroupSection()
        {
            children = new List<UserGroupSectionChildrenInfo>();
        }
    }
    public class UserGroupSectionChildrenInfo
    {
        /// <summary>
        /// 工段ID
        /// </summary>
        public int groupID { get; set; }
        /// <summary>
        /// 工段名称
        /// </summary>
        public string groupTitle { get; set; }
        /// <summary>
        /// 班次信息
        /// </summary>
        public List<UserGroupSectionChildrenInfo> children { get; set; }

        public UserGroupSectionChildrenInfo()
        {
            // Because children has the node's own type, the tree can nest to any depth; each node
            // starts with an empty list rather than null, so leaves can be walked or added to
            // without null checks.
            this.children = new List<UserGroupSectionChildrenInfo>();
        }
    }
    #endregion
}
