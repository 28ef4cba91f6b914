using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 添加工种的关键参数的请求实体类
    /// </summary>
    public class RequestAddUserGroupKeys
    {
        /// <summary>
        /// 工种分组Id：必须
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int usergroupid { get; set; }

        /// <summary>
        /// 字段集合
        /// </summary>
        [Required(ErrorMessage = "UserGroupKeyValueIsEmpty")]
        public IEnumerable<UserGroupKeys> fieldarr { get; set; }
    }

    /// <summary>
    /// 用户参数集合
    /// </summary>
    public class UserGroupKeys
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string fieldname { get; set; }

        /// <summary>
        /// 字段单位
        /// </summary>
        public string fieldunit { get; set; }

        /// <summary>
        /// 字段描述
        /// </summary>
        public string fielddescription { get; set; }
    }
}
