/*
 * Carries a fault type id and its text; validation fails when faulttype is null, empty or
 * whitespace.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestEditFaultType
    {
        public int faulttypeid { get; set; }

        [Required(ErrorMessage = "TitleIsEmpty")]
        public string faulttype { get; set; }
    }
}
