/*
 * Carries every RequestAddLevel field, including its required title, plus the id of the level to
 * update.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateLevel : RequestAddLevel
    {
        /// <summary>
        /// 等级ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
