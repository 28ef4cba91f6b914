using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 添加用户分组的请求实体
    /// </summary>
    public class RequestAddUserGroup
    {
        /// <summary>
        /// 标题：必须
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string title { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 父分类Id
        /// </summary>
        public string parentid { get; set; }

        /// <summary>
        /// 分区Id
        /// </summary>
        public int sectionid { get; set; }
    }
}
