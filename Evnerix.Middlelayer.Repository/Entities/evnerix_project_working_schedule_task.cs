using Evnerix.Middlelayer.Common.Extensions;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 班组排班
    /// </summary>
    public class evnerix_project_working_schedule_task : ConfigEntityBase
    {
        /// <summary>
        /// 项目id
        /// </summary>
        public int projectid { get; set; }
        /// <summary>
        /// 工作组id
        /// </summary>
        public int workgroup_id { get; set; }

    }
}
