using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 工序工价
    /// </summary>
    public class evnerix_project_working_cost : ConfigEntityBase
    {
        /// <summary>
        /// 工价组Id
        /// </summary>
        public int usergroup_id { get; set; }

        /// <summary>
        /// 工价
        /// </summary>
        public decimal work_cost { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public int creator { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime create_time { get; set; }

        /// <summary>
        /// 项目Id
        /// </summary>
        public int projectid { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public int editor { get; set; }
        /// <summary>
        /// 工序Id
        /// </summary>
        public int complex_id { get; set; }

        /// <summary>
        /// 工序名称
        /// </summary>
        public string complex_name { get; set; }
    }
}
