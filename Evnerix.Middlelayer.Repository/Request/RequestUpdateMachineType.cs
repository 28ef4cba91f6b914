/*
 * Adds machinetypeid, not id, to every field and rule of RequestAddMachineType, so clients must
 * send that name.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateMachineType : RequestAddMachineType
    {
        /// <summary>
        /// 机台类型ID
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int machinetypeid { get; set; }
    }
}
