using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 修改用户权限的请求实体
    /// </summary>
    public class RequestUpdateUserPower : RequestAddUserPower
    {
        /// <summary>
        /// Id：必须
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
