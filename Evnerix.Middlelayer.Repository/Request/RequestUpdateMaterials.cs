/*
 * Extends RequestAddMaterials with the integer id of the material to update, keeping every base
 * rule.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateMaterials : RequestAddMaterials
    {
        /// <summary>
        /// 物料ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
