namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 设置库名
    /// </summary>
    public class RequestSetDbNameConfig
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        public string projectId { get; set; } 

        /// <summary>
        /// redis库名
        /// </summary>
        public string redisdb { get; set; }

        /// <summary>
        /// 授权服务
        /// </summary>
        public string scservice { get; set; }

        /// <summary>
        /// 授权端口
        /// </summary>
        public string scport{ get; set; }
    }
}
