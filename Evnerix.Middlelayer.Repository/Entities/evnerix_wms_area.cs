namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 地区实体类
    /// </summary>
    public class evnerix_wms_area : ConfigEntityBase
    {
        /// <summary>
        /// 地区父级id
        /// </summary>
        public int pid { get; set; }
        /// <summary>
        /// 地区名称
        /// </summary>
        public string name { get; set; }
    }
}
