/*
 * Extends RequestAddSparepartType with an integer id, so title stays required and parentid and
 * userId keep their defaults.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateSparepartType : RequestAddSparepartType
    {
        /// <summary>
        /// ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
