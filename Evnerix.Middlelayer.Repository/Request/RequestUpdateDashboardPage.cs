/*
 * Declares no members, so any payload bound to it carries no data.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestUpdateDashboardPage
    {
    }
}
