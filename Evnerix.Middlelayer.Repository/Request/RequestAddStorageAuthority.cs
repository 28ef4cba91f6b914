namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Sets line-side storage rights. Every id and flag is a string, and none is validated.
    /// </summary>
    public class RequestAddStorageAuthority
    {
        /// <summary>
        /// 工段Id
        /// </summary>
        public string section_id { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 线边库使用权限设置
        /// </summary>
        public string use_auth { get; set; }

        /// <summary>
        /// 线边库管理者权限
        /// </summary>
        public string manager_auth { get; set; }

        /// <summary>
        /// 线边库Id
        /// </summary>
        public string storage_id { get; set; }
    }
}
