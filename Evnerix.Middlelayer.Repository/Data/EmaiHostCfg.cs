namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// 邮箱主机配置
    /// </summary>
    public class EmaiHostCfg
    {
        /// <summary>
        /// 发送邮箱账号
        /// </summary>
        public string FromEmail { get; set; }
        /// <summary>
        /// 发送口令
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 主机域名
        /// </summary>
        public string Host { get; set; }
    }
}
