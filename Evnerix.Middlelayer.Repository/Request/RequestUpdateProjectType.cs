/*
 * Extends RequestAddProjectType with an integer id, so name and description remain required on
 * update.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateProjectType : RequestAddProjectType
    {
        /// <summary>
        /// 权限ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
