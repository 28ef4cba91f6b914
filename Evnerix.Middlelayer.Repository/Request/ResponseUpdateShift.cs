using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 修改班次的请求实体
    /// </summary>
    public class ResponseUpdateShift : ResponseAddShift
    {
        /// <summary>
        /// 班次Id
        /// </summary>
        [Required(ErrorMessage = "IdIsEmpty")]
        public int id { get; set; }
    }
}
