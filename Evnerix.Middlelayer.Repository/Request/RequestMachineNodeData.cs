namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 维护记录的请求实体类
    /// </summary>
    public class RequestMachineNodeData
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public int machine { get; set; }

        /// <summary>
        /// 事件类型
        /// </summary>
        public int node_name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string node_info { get; set; }

        /// <summary>
        /// 费用
        /// </summary>
        public decimal node_cost { get; set; }
    }

    /// <summary>
    /// 新增维护记录的请求实体类
    /// </summary>
    public class RequestAddMachineNodeData:RequestMachineNodeData
    {
        /// <summary>
        /// 数据Id
        /// </summary>
        public int id { get; set; }
    }
}
