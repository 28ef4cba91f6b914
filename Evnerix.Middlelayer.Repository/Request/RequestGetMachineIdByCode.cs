/*
 * Carries a single code string, which is null when the client omits it.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestGetMachineIdByCode
    {
        public string code { get; set; }
    }
}
