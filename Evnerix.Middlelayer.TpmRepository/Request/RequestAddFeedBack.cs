/*
 * Holds feedback for one repair, keyed by repairid. Every string field starts as an empty string,
 * so an omitted field arrives empty rather than null.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.TpmRepository.Request
{
    public class RequestAddFeedBack
    {
        public int repairid { get; set; }
        public string mode { get; set; } = string.Empty;
        public string reason { get; set; } = string.Empty;
        public string action { get; set; } = string.Empty;
        public string remark { get; set; } = string.Empty;
        public string cost { get; set; } = string.Empty;
        public string midarr { get; set; } = string.Empty;
    }
}
