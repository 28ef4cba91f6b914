namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 系统配置: one value per key; type names the value's kind ("int", ...).
    /// </summary>
    public class evnerix_system_config : ConfigEntityBase
    {
        public string key { get; set; } = string.Empty;
        public string value { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
    }
}
