/*
 * Input for creating a section. Title and description are required. The type is an unchecked
 * integer whose documented values are 1 and 2; it is 0 when omitted, and any other number is
 * accepted as sent.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddSection
    {
        /// <summary>
        /// 名称
        /// </summary>
        [Required(ErrorMessage = "TitleIsEmpty")]
        public string title { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        [Required(ErrorMessage = "DescriptionIsEmpty")]
        public string description { get; set; }
        /// <summary>
        /// 1.车间 2.库房
        /// </summary>
        public int type { get; set; }
    }
}
