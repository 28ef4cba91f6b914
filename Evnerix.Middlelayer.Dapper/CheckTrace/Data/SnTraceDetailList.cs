namespace Evnerix.Middlelayer.Dapper.CheckTrace.Data
{
    /// <summary>
    /// Detail row extended with a display index and the item's lower and upper limits for listing.
    /// </summary>
    public class SnTraceDetailList: SnTraceDetail
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int NumberIndex { get; set; }
        /// <summary>
        /// 检测下限
        /// </summary>
        public double? LowerLimit { get; set; }
        /// <summary>
        /// 检测上限
        /// </summary>
        public double? UpperLimit { get; set; }
    }
}
