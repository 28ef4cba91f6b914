/*
 * Input for creating a level. The title is required, so null, empty or whitespace fails with
 * LevelTitleIsEmpty. The description is optional, and the integer sorting value is 0 when omitted.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddLevel
    {
        /// <summary>
        /// 等级名称
        /// </summary>
        [Required(ErrorMessage = "LevelTitleIsEmpty")]
        public string title { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int sorting { get; set; }
    }
}
