using System;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 物料类别实体类
    /// </summary>
    public class evnerix_tr_material_type : ConfigEntityBase
    {
        /// <summary>
        /// 类别名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 父项id
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 业务代码
        /// </summary>
        public string tcode { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime transdatetime { get; set; }
        /// <summary>
        /// 项目id
        /// </summary>
        public int projectId { get; set; }
    }
}
