using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 登录请求请求参数
    /// </summary>
    public class RequestLogin
    {
        /// <summary>
        /// 手机号或用户名：必须
        /// </summary>
        [Required(ErrorMessage = "MobileIsEmpty")]
        public string Mobile { get; set; }

        /// <summary>
        /// 密码：必须
        /// </summary>
        [Required(ErrorMessage = "Password_NotNull")]
        public string Password { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        public string AppKey { get; set; } = string.Empty;
    }
}
