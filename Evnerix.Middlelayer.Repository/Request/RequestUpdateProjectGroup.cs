/*
 * Extends RequestAddProjectGroup, so it carries departid and the groups list alongside the
 * record's id.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateProjectGroup : RequestAddProjectGroup
    {
        /// <summary>
        /// ProjectGroupId
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
