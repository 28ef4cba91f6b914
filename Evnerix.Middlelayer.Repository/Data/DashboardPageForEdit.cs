/*
 * Flat row used when editing a dashboard page: one condition with its codes and text values,
 * right-side figures, a type, titles, an image URL and four layout integers.
 */
namespace Evnerix.Middlelayer.Repository.Data {
    public class DashboardPageForEdit {
        public int condition_id { get; set; }
        public string page_patial_code { get; set; }
        public string page_patial_condition_code { get; set; }
        public string condition { get; set; }
        public string acc_text_value { get; set; }
        public int right_article_num { get; set; }
        public double right_foot_online { get; set; }
        public double right_foot_offline { get; set; }
        public int type { get; set; }
        public string title { get; set; }
        public string page_code { get; set; }
        public string comb_title { get; set; }
        public string img_url { get; set; }
        /// <summary>
        /// w, x, y and h are plain ints with no range checks here, so any limits come from the code
        /// that fills or reads them.
        /// </summary>
        public int w { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public int h { get; set; }
        public string des { get; set; }
    }
}
