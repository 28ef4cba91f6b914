/*
 * Links a dashboard combination id to one page, carrying that page's id, code and title.
 */
namespace Evnerix.Middlelayer.Repository.Data {
    public class DashboardComb {
        public int comb_id { get; set; }
        public int page_id { get; set; }
        public string page_code { get; set; }
        public string page_title { get; set; }
    }
}
