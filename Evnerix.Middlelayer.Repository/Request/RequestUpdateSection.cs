/*
 * Extends RequestAddSection with an integer id, so title and description stay required and type
 * stays unchecked.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateSection : RequestAddSection
    {
        /// <summary>
        /// 车间ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
