namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 部门: type 1 marks a production department.
    /// </summary>
    public class evnerix_project_section : ConfigEntityBase
    {
        public int projectid { get; set; }
        public string title { get; set; } = string.Empty;
        public int type { get; set; }
    }
}
