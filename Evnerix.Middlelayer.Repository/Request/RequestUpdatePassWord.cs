namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Password change body. Neither field is validated here, so either may be null.
    /// </summary>
    public class RequestUpdatePassWord
    {
        /// <summary>
        /// 原密码
        /// </summary>
        public string oldpassword { get; set; }

        /// <summary>
        /// 新密码
        /// </summary>
        public string password { get; set; }
    }
}
