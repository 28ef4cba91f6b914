/*
 * Logout request carrying a Token and a Data string, neither validated.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestLogout
    {
        public string Token { get; set; }

        public string Data { get; set; }
    }
}
