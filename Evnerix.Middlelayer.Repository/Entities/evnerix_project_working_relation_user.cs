using Evnerix.Middlelayer.Common.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 员工关系中间表
    /// </summary>
    public class evnerix_project_working_relation_user : ConfigEntityBase
    {
        /// <summary>
        /// 项目id
        /// </summary>
        public int projectid { get; set; }
        /// <summary>
        /// 部门id
        /// </summary>
        public int section { get; set; }
        /// <summary>
        /// 工作组id
        /// </summary>
        public int workgroup_id { get; set; }
        /// <summary>
        /// 员工id
        /// </summary>
        public int employ { get; set; }
        /// <summary>
        /// 工位
        /// </summary>
        public string stations { get; set; }
        /// <summary>
        /// 机床id
        /// </summary>
        public string machines { get; set; }
        /// <summary>
        /// 机床ids字段变成数组
        /// </summary>
        [NotMapped]
        public List<int> machineSplit { get { return machines.TrimEnd(',').Split(',').Select(x => x.ToInt()).ToList(); } }

    }
}
