using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 修改用户分组的请求实体
    /// </summary>
    public class RequestUpdateUserGroup : RequestAddUserGroup
    {
        /// <summary>
        /// 用户分组Id：必须
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
