/*
 * Carries two decimal totals for a day label held as a string.
 */
namespace Evnerix.Middlelayer.TpmRepository.Response
{
    public class ResponseGetPlanForm
    {
        public decimal total1 { get; set; }
        public decimal total2 { get; set; }
        public string daytime { get; set; }
    }
}
