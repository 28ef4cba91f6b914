/*
 * Stands alone rather than deriving from RequestAddProjectLevel. It renames one level by id and
 * title, and only the id has a Required attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateProjectLevel
    {
        /// <summary>
        /// 职责等级ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }

        /// <summary>
        /// 职责等级标签
        /// </summary>
        public string title { get; set; }
    }
}
