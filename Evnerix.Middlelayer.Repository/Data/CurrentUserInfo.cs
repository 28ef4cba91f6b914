/*
 * Snapshot of a user's profile, department, user group and project, returned as one flat object.
 */
namespace Evnerix.Middlelayer.Repository.Data {
    public class CurrentUserInfo {
        /// <summary>
        /// Most string members start as string.Empty, so they can be read without null checks.
        /// company_name, project_name, logo and remark have no initializer and start null.
        /// </summary>
        public string name { get; set; } = string.Empty;
        public int mid { get; set; }

        public string work_code { get; set; } = string.Empty;

        public int sectionid { get; set; }
        /// <summary>
        /// Nullable, so a user with no group keeps null rather than 0.
        /// </summary>
        public int? usergroupid { get; set; }
        public string sex { get; set; } = string.Empty;
        public int sectiontype { get; set; }
        public string usergrouptitle { get; set; } = string.Empty;
        public string mobile { get; set; } = string.Empty;
        public string fixed_line { get; set; } = string.Empty;
        public string sectiontitle { get; set; } = string.Empty;
        public string company_name { get; set; }
        public string project_name { get; set; }
        public string logo { get; set; }
        public string face { get; set; } = string.Empty;
        public string work_email { get; set; } = string.Empty;
        public string remark { get; set; }
        public int projectId { get; set; }
    }
}
