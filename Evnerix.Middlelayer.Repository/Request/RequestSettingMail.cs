using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 配置邮箱服务入参
    /// </summary>
    public class RequestSettingMail
    {
        /// <summary>
        /// 发送者邮箱
        /// </summary>
        [Required(ErrorMessage = "FirstEmailIsEmpty")]
        public string from { get; set; }

        /// <summary>
        /// SMTP服务器
        /// </summary>
        [Required(ErrorMessage = "FirstHostIsEmpty")]
        public string host { get; set; }

        /// <summary>
        /// SMTP服务器 授权码
        /// </summary>
        [Required(ErrorMessage = "FirstPasswordIsEmpty")]
        public string password { get; set; }

        /// <summary>
        /// 接收者邮箱 逗号分割
        /// </summary>
        public string to { get; set; }
    }
}
