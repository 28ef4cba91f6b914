namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 根据条件获取切片耗时的请求实体
    /// </summary>
    public class RequestGetSliceWorkTime
    {
        /// <summary>
        /// yyyyMM:离线查询的时间
        /// </summary>
        public string yearmouth { get; set; }
    }
}
