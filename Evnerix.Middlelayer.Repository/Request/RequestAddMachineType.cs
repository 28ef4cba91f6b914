/*
 * Input for creating a machine type. A title is required, and null, empty or whitespace reports
 * MachineTypeNameIsEmpty. The description is optional, and the integer parentid falls to 0 when
 * the client omits it.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddMachineType
    {
        /// <summary>
        /// PID
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 机台类型名称
        /// </summary>
        [Required(ErrorMessage = "MachineTypeNameIsEmpty")]
        public string title { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }
    }
}
