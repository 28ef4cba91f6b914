namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 生产配置: a machine's position (x, y) on the dashboard's shop-floor plan.
    /// </summary>
    public class evnerix_project_production_configuration : ConfigEntityBase
    {
        public int machine_id { get; set; }
        public int projectid { get; set; }
        public double x { get; set; }
        public double y { get; set; }
    }
}
