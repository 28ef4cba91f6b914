namespace Evnerix.Middlelayer.Repository.Entities
{
    /// <summary>
    /// 用户表
    /// </summary>
    public class evnerix_user : ConfigEntityBase
    {
        /// <summary>
        /// 用户代号(厂家)
        /// </summary>
        public string userid { get; set; } = string.Empty;
        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; } = string.Empty;
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname { get; set; } = string.Empty;
        /// <summary>
        /// 头像
        /// </summary>
        public string face { get; set; } = string.Empty;
        /// <summary>
        /// 性别(厂家)
        /// </summary>
        public int sex { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; } = string.Empty;
        /// <summary>
        /// 邮箱验证状态(厂家)
        /// </summary>
        public int email_status { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string mobile { get; set; } = string.Empty;
        /// <summary>
        /// 手机验证状态(厂家
        /// </summary>
        public int mobile_status { get; set; }
        /// <summary>
        /// 加入时间(timestamp)
        /// </summary>
        public int jointime { get; set; }
        /// <summary>
        /// 加入ip(厂家)
        /// </summary>
        public string joinip { get; set; } = string.Empty;
        /// <summary>
        /// 最近登录时间(timestamp)
        /// </summary>
        public int lastlogintime { get; set; }
        /// <summary>
        /// 用户类型(厂家)
        /// </summary>
        public int type { get; set; }
        /// <summary>
        /// 赞数(厂家)
        /// </summary>
        public int zan { get; set; }
        /// <summary>
        /// 粉丝数(厂家)
        /// </summary>
        public int fans { get; set; }
        /// <summary>
        /// 关注数(厂家)
        /// </summary>
        public int follow { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public int score { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public float balance { get; set; }
        /// <summary>
        /// 口味(厂家)
        /// </summary>
        public string taste { get; set; } = string.Empty;
        /// <summary>
        /// 忌口(厂家)
        /// </summary>
        public string avoid_certain_food { get; set; } = string.Empty;
        /// <summary>
        /// 个性签名(厂家)
        /// </summary>
        public string message { get; set; } = string.Empty;
        /// <summary>
        /// 权限代码(厂家)
        /// </summary>
        public string power { get; set; } = string.Empty;
        /// <summary>
        /// 姓名
        /// </summary>
        public string realname { get; set; } = string.Empty;
        /// <summary>
        /// 生日(厂家)
        /// </summary>
        public int birthday { get; set; }
        /// <summary>
        /// 学组(厂家)
        /// </summary>
        public string graduate { get; set; } = string.Empty;
        /// <summary>
        /// 状态(厂家)
        /// </summary>
        public int demo { get; set; }
        /// <summary>
        /// 厂商对应的角色id
        /// </summary>
        public int roleid { get; set; }
    }
}
