namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 根据条件获取分区信息的请求参数类
    /// </summary>
    public class RequestGetLevelSection
    {
        /// <summary>
        /// true是我的分区列表，否则是全部分区列表
        /// </summary>
        public string ismine { get; set; }
    }
}
