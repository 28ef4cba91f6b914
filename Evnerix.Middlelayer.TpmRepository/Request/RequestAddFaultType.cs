/*
 * Carries the fields for adding a fault type. DataAnnotations validation rejects a request whose
 * title is null, empty or only whitespace, and reports the literal TitleIsEmpty.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestAddFaultType
    {

        [Required(ErrorMessage = "TitleIsEmpty")]
        public string title { get; set; }

        public int typeid { get; set; }

        public string description { get; set; }

        public int fault_type { get; set; }

        /// <summary>
        /// 修改列的标转
        /// </summary>
        public int id { get; set; }
    }
}
