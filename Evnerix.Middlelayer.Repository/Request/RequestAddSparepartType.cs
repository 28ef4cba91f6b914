using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding a spare part type. parentid binds as 0 when omitted, and userId defaults to
    /// 0.
    /// </summary>
    public class RequestAddSparepartType
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Required(ErrorMessage = "TitleIsEmpty")]
        public string title { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 备件类型
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 添加人ID
        /// </summary>
        public int userId { get; set; } = 0;
    }
}
