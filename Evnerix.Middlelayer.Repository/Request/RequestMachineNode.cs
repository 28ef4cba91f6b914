namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 切片耗时的请求实体
    /// </summary>
    public class RequestMachineNode : RequestPageBase
    {
        /// <summary>
        /// 起始时间
        /// </summary>
        public int starttime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public int endtime { get; set; }

        /// <summary>
        /// 设备Id
        /// </summary>
        public int machine { get; set; }
    }
}
