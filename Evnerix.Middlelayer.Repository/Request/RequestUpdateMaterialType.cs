/*
 * Adds an integer id to every field of RequestAddMaterialType, with IdIsEmpty as its Required
 * message.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateMaterialType : RequestAddMaterialType
    {
        /// <summary>
        /// PID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
