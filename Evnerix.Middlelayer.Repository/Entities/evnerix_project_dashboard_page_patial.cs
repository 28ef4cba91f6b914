namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 报表部件: one panel of a dashboard page, with its grid position and size.
    /// </summary>
    public class evnerix_project_dashboard_page_patial : ConfigEntityBase
    {
        public string page_code { get; set; } = string.Empty;
        public string page_patial_code { get; set; } = string.Empty;
        public string title { get; set; } = string.Empty;
        public int x { get; set; }
        public int y { get; set; }
        public int w { get; set; }
        public int h { get; set; }
    }
}
