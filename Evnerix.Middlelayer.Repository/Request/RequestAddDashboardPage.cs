/*
 * Carries a dashboard's title, code and image with its DashboardPagePatial pages, and no field is
 * validated.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddDashboardPage
    {
        public string title { get; set; }

        public string code { get; set; }

        public string image { get; set; }

        public IEnumerable<DashboardPagePatial> pages { get; set; }
    }
}
