/*
 * Carries the sender address, SMTP server and authorization code for sending mail; all three are
 * required, so validation rejects a request where any of them is null or empty.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestEmailCfg
    {
        /// <summary>
        /// 发送者 邮件
        /// </summary>
        [Required(ErrorMessage = "Email required")]
        public string Email { get; set; }

        /// <summary>
        /// SMTP服务器
        /// </summary>
        [Required(ErrorMessage = "Server required")]
        public string Host { get; set; }

        /// <summary>
        /// smtp授权码
        /// </summary>
        [Required(ErrorMessage = "Code required")]
        public string Code { get; set; }
    }
}
