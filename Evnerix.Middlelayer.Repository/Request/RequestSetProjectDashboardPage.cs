/*
 * Sends a project id with its dashboard page ids packed into one string, not a list.
 */
namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestSetProjectDashboardPage
    {
        public int projectId { get; set; }

        public string page_ids { get; set; }
    }
}
