namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 公共 Id 类型的请求参数类
    /// </summary>
    public class RequestId
    {
        /// <summary>
        /// Id
        /// </summary>
        public int id { get; set; }
    }
}
