namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// The columns of evnerix_project_sparepart (a TpmRepository table) that this part reads.
    /// </summary>
    public class evnerix_project_sparepart_ex : ConfigEntityBase
    {
        public int projectid { get; set; }
        public string code { get; set; } = string.Empty;
        public string title { get; set; } = string.Empty;
        public int is_substitute { get; set; }
    }
}
