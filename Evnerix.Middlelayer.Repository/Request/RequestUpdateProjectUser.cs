/*
 * Extends RequestAddProjectUser with the user's integer id, so every Required field of the add
 * request still applies.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateProjectUser : RequestAddProjectUser
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
