using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding a user. nickname, password and mobile are required. roleid binds as 0 when
    /// omitted.
    /// </summary>
    public class RequestAddUser
    {
        /// <summary>
        /// 用户名
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string nickname { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        [Required(ErrorMessage = "PasswordIsEmpty")]
        public string password { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string face { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        [Required(ErrorMessage = "MobileIsEmpty")]
        public string mobile { get; set; }
        /// <summary>
        /// 角色ID
        /// </summary>
        public int roleid { get; set; }
    }
}
