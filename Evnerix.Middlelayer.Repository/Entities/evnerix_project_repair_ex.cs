namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// The columns of evnerix_project_repair (a TpmRepository table) that this part reads.
    /// </summary>
    public class evnerix_project_repair_ex : ConfigEntityBase
    {
        public int projectid { get; set; }
        public int machineid { get; set; }
    }
}
