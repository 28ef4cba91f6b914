namespace Evnerix.Middlelayer.Repository.Data {
    /// <summary>
    /// 装配履历
    /// </summary>
    public class AssemblyMaintenance : EntityBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 工序Id
        /// </summary>
        public int line { get; set; }
        /// <summary>
        /// 工序名称
        /// </summary>
        public  string line_value { get; set; }
        /// <summary>
        /// 工作站Id
        /// </summary>
        public  int  station { get; set; }
        /// <summary>
        /// 工作站名称
        /// </summary>
        public string station_value { get; set; }
        /// <summary>
        /// 流水号Id
        /// </summary>
        public string serial_number { get; set; }
        /// <summary>
        /// 流水号名称
        /// </summary>
        public string serial_number_value { get; set; }
        /// <summary>
        /// UID父级Id
        /// </summary>
        public int parent_serial { get; set; }
        /// <summary>
        /// UID父级名称
        /// </summary>
        public  string parent_serial_value { get; set; }

        /// <summary>
        /// 子Id
        /// </summary>
        public int child_serial { get; set; }
        /// <summary>
        /// 子名称
        /// </summary>
        public string child_serial_value { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public double quantity { get; set; }
        /// <summary>
        /// 角色
        /// </summary>
        public string role { get; set; }
        /// <summary>
        /// Operation time, held as a string. Compare it as text only if every writer uses the same
        /// format.
        /// </summary>
        public string transdatetime { get; set; }

    }
}
