using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding project staff. Several ids travel as strings. The int sex always has a
    /// value, so SexIsEmpty never fires; an omitted sex arrives as 0. password is not required.
    /// rank defaults to empty, while the other optional strings may be null. create_time is a
    /// string, and parsing it is left to the consumer.
    /// </summary>
    public class RequestAddProjectUser
    {
        /// <summary>
        /// 姓名
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string name { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        [Required(ErrorMessage = "SexIsEmpty")]
        public int sex { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        [Required(ErrorMessage = "WorkCodeIsEmpty")]
        public string work_code { get; set; }

        /// <summary>
        /// 人员组ID
        /// </summary>
        [Required(ErrorMessage = "UserGroupidIDNull")]
        public string usergroupid { get; set; }

        /// <summary>
        /// 工段ID
        /// </summary>
        [Required(ErrorMessage = "SectionIDNotNull")]
        public string sectionid { get; set; }

        /// <summary>
        /// 个人手机
        /// </summary>
        [Required(ErrorMessage = "MobileIsEmpty")]
        public string mobile { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 办公固话
        /// </summary>
        public string fixed_line { get; set; }

        /// <summary>
        /// 雇佣时间
        /// </summary>
        public string create_time { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// 职级
        /// </summary>
        public string rank { get; set; } = "";

        /// <summary>
        /// 头像
        /// </summary>
        public string face { get; set; }
    }
}
