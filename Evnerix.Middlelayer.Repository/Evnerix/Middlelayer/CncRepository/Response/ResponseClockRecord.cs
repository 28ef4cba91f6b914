namespace Evnerix.Middlelayer.CncRepository.Response
{
    /// <summary>
    /// Flat row pairing a clock-in record id with the machine and operator names shown beside it;
    /// it has no behaviour or mapping.
    /// </summary>
    public class ResponseClockRecord
    {
        /// <summary>
        /// 打卡ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 机台解决方案
        /// </summary>
        public string machinesolution { get; set; }
        /// <summary>
        /// 机台名称
        /// </summary>
        public string machinename { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string username { get; set; }
    }
}
