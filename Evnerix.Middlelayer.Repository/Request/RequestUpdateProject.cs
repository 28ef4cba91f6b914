/*
 * Extends RequestAddProject with the integer id of the project to update, keeping every base rule.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateProject : RequestAddProject
    {
        /// <summary>
        /// 项目ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
