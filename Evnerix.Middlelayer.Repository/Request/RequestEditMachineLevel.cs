namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    ///  批量调整设备层级名称
    /// </summary>
    public class RequestEditMachineLevel
    {
        /// <summary>
        /// (英文逗号分割)设备id集合
        /// </summary>
        public string ids { get; set; }

        /// <summary>
        /// 设备层级id
        /// </summary>
        public int machineLevel { get; set; }
    }
}
