using Evnerix.Middlelayer.Common.Extensions;
using System.ComponentModel.DataAnnotations.Schema;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 工作班排班日历
    /// </summary>
    public class evnerix_project_working_calendar : ConfigEntityBase
    {
        /// <summary>
        /// 工作班时间段Id
        /// </summary>
        public int working_group { get; set; }

        /// <summary>
        /// 排班员工Id
        /// </summary>
        public int user_mid { get; set; } = 0;

        /// <summary>
        /// 排班机床Id
        /// </summary>
        public int machine_id { get; set; } = 0;
        /// <summary>
        /// 排班日期
        /// 格式：2099-12-31 
        /// </summary>
        public System.DateTime date { get; set; } = System.DateTime.Now;
        /// <summary>
        /// 班次
        /// </summary>
        public int shift_id { get; set; } = 0;

        /// <summary>
        /// 项目Id
        /// </summary>
        public int project_id { get; set; } = 0;
    }
}
