/*
 * Input for creating a project type. Name and description are required, and null, empty or
 * whitespace reports NameIsEmpty or DescriptionIsEmpty. The roleid and flag are optional strings,
 * and RequestUpdateProjectType adds an int id.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddProjectType
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string name { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        [Required(ErrorMessage = "DescriptionIsEmpty")]
        public string description { get; set; }
        /// <summary>
        /// 权限
        /// </summary>
        public string roleid { get; set; }
        /// <summary>
        /// 默认选中标志
        /// </summary>
        public string flag { get; set; }
    }
}
