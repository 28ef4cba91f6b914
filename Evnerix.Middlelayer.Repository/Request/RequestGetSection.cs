namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 根据Id获取分区信息的请求参数类
    /// </summary>
    public class RequestGetSection
    {
        /// <summary>
        /// Id
        /// </summary>
        public int id { get; set; }
    
        /// <summary>
        /// 当前页数
        /// </summary>
        public int page { get; set; }

        /// <summary>
        /// 页数容量
        /// </summary>
        public int pagesize{ get; set; }
    }
}
