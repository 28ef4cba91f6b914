using Evnerix.Middlelayer.Common.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 工作班
    /// </summary>
    public class evnerix_project_working_group : ConfigEntityBase
    {
        /// <summary>
        /// 工作班名称
        /// </summary>
        public string name { get; set; } = string.Empty;

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime create_time { get; set; } = DateTime.Now;

        /// <summary>
        /// 创建者
        /// </summary>
        public int creator_mid { get; set; } = 0;

        /// <summary>
        /// 项目Id
        /// </summary>
        public int project_id { get; set; } = 0;
        /// <summary>
        /// 生效日期
        /// </summary>
        public System.DateTime start_date { get; set; }
        /// <summary>
        /// 部门Id
        /// </summary>
        public int section_id { get; set; } = 0;
        /// <summary>
        /// 成员Id
        /// 多个以逗号分割
        /// </summary>
        public string user_mids { get; set; } = string.Empty;
        /// <summary>
        /// 成员Id数组
        /// </summary>
        [NotMapped]
        public List<int> midSplit { get { return user_mids.TrimEnd(',').Split(',').Select(x => x.ToInt()).ToList(); } }
        /// <summary>
        /// 循环轮替时间-时间间隔
        /// </summary>
        public int interval { get; set; } = 0;
        /// <summary>
        /// 班次Id
        /// 多个以逗号分割
        /// </summary>
        public string shift_ids { get; set; } = string.Empty;
        /// <summary>
        /// 班次Id数组
        /// </summary>
        [NotMapped]
        public List<int> shiftSplit { get { return shift_ids.TrimEnd(',').Split(',').Select(x => x.ToInt()).ToList(); } }
    }
}
