/*
 * Input for creating a role. Name and description are both required, so null, empty or whitespace
 * fails; RequestUpdateRole extends this with an id.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddRole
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
    }
}
