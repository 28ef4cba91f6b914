using Evnerix.Middlelayer.Common.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 机床关系中间表
    /// </summary>
    public class evnerix_project_working_relation_machine : ConfigEntityBase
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
        /// 工作站id
        /// </summary>
        public int station { get; set; }
        /// <summary>
        /// 设备id
        /// </summary>
        public int machine { get; set; }
        /// <summary>
        /// 由machine_ids修改而来现表示员工ids
        /// </summary>
        public string employs { get; set; }
        /// <summary>
        /// 员工Id数据
        /// </summary>
        [NotMapped]
        public List<int> employsSplit { get { return employs.TrimEnd(',').Split(',').Select(x => x.ToInt()).ToList(); } }

    }
}
