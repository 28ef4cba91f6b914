using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 根据Id修改项目层级名称的请求实体
    /// </summary>
    public class RequestUpdateCustomLevel
    {
        /// <summary>
        /// 项目层级Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [Required(ErrorMessage = "TitleIsEmpty")]
        public string title { get; set; }
    }
}
