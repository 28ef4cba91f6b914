namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 设置许可证
    /// </summary>
    public class RequestSetLicense
    {
        /// <summary>
        /// 项目id
        /// </summary>
        public string projectId { get; set; }

        /// <summary>
        /// 许可证
        /// </summary>
        public string license { get; set; }
    }
}
