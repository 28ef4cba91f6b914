/*
 * Carries a fault content and a fault type, each with its id, plus a status. Every field, the ids
 * included, is a string with no validation attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestEditInvalidMode
    {
        public string faultcontent { get; set; }

        public string faultcontentid { get; set; }

        public string faulttype { get; set; }

        public string faulttypeid { get; set; }

        public string status { get; set; }
    }
}
