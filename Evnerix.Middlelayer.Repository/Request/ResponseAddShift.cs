using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 添加班次的请求实体
    /// </summary>
    public class ResponseAddShift
    {
        /// <summary>
        /// 分区：多个分区用英文逗号隔开
        /// </summary>
        public string sectionid { get; set; }

        /// <summary>
        /// 标题：必须
        /// </summary>
        [Required(ErrorMessage = "TitleIsEmpty")]
        public string title { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string description { get; set; }

        /// <summary>
        /// 开始时间:必须
        /// </summary>
        [Required(ErrorMessage = "ShiftTimeEmpty")]
        public string start_time { get; set; }

        /// <summary>
        /// ：结束时间：必须
        /// </summary>
        [Required(ErrorMessage = "ShiftTimeEmpty")]
        public string end_time { get; set; }
    }
}
