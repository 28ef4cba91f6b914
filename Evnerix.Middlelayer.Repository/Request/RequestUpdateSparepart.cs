/*
 * Extends RequestAddSparepart with the integer id of the spare part, keeping every base field and
 * rule.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateSparepart : RequestAddSparepart
    {
        /// <summary>
        /// ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
