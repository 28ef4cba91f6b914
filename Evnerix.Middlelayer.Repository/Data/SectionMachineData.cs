namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 机床信息和统计数
    /// </summary>
    public class SectionMachineData {
        /// <summary>
        /// 机床名称
        /// </summary>
        public string machine_name { get; set; }
        /// <summary>
        /// 机床id
        /// </summary>
        public int machine_id { get; set; }
        /// <summary>
        /// 机床编号
        /// </summary>
        public string machine_code { get; set; }
        /// <summary>
        /// 机床所属部门名称
        /// </summary>
        public string lastSectionTitle { get; set; }
        /// <summary>
        /// 部门id
        /// </summary>
        public int section_id { get; set; }
        /// <summary>
        /// 统计数量
        /// </summary>
        public int count { get; set; }
    }
}
