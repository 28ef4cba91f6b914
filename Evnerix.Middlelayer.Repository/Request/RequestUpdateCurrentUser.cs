using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Profile edit for the current user, so no id is sent; only name is required.
    /// </summary>
    public class RequestUpdateCurrentUser
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string name { get; set; }

        /// <summary>
        /// 性别:
        /// </summary>
        public int sex { get; set; }

        /// <summary>
        /// 固定电话(分机号)
        /// </summary>
        public string fixed_line { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 工作邮箱
        /// </summary>
        public string work_email { get; set; }

        /// <summary>
        /// face is a plain string and has no validation; password, left empty, is not required here
        /// either.
        /// </summary>
        public string face { get; set; }
    }
}
