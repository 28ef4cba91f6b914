using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 企业账号申请入参
    /// </summary>
    public class RequestCompanyRegister
    {
        /// <summary>
        /// 企业信息
        /// </summary>
        public RegisterCompany company { get; set; }

        /// <summary>
        /// 项目信息
        /// </summary>
        public RegisterProject project { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        public List<RegisterProjectLevel> levels { get; set; }

        /// <summary>
        /// 许可证
        /// </summary>
        public RegisterLicence licence { get; set; }
    }

    /// <summary>
    /// 项目层级
    /// </summary>
    public class RegisterProjectLevel
    {
        /// <summary>
        /// 层级id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 层级名称
        /// </summary>
        public string title { get; set; }
    }
}
