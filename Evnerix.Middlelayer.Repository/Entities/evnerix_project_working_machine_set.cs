namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 机床工作站表
    /// </summary>
    public class evnerix_project_working_machine_set : ConfigEntityBase
    {
        /// <summary>
        /// 部门Id
        /// </summary>
        public int section_id { get; set; } = 0;
        /// <summary>
        /// 工作组id
        /// </summary>
        public int workinggroup_id { get; set; } = 0;
        /// <summary>
        /// 员工id
        /// </summary>
        public int user_mid { get; set; } = 0;
        /// <summary>
        /// 工作站id
        /// </summary>
        public int station_id { get; set; } = 0;
        /// <summary>
        /// 机床Id
        /// </summary>
        public int machine_id { get; set; } = 0;

        /// <summary>
        /// 项目Id
        /// </summary>
        public int project_id { get; set; } = 0;
    }
}
