using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{   
    /// <summary>
    /// 用户修改的请求实体
    /// </summary>
    public class RequestUpdateUser: RequestAddUser
    {
        /// <summary>
        /// 用户mid：必须
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
