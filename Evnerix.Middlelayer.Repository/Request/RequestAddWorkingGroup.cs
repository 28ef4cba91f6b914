using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 添加班组的请求实体
    /// </summary>
    public class RequestAddWorkingGroup
    {
        /// <summary>
        /// 班组名称：必须
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string name { get; set; }

        /// <summary>
        /// 分区Id
        /// </summary>
        public string section_id { get; set; }

        /// <summary>
        /// 用户mid:多个用逗号分割
        /// </summary>
        public string user_mids { get; set; }

        /// <summary>
        /// 交接班间隔(格式:{"interval":"10", "complete":12, "uncomplete": 8}
        /// </summary>
        public string interval { get; set; }

        /// <summary>
        /// 班次Id
        /// </summary>
        public string shift_ids { get; set; }

        /// <summary>
        /// 生效日期,格式：2018-12-02
        /// </summary>
        [Required(ErrorMessage = "EffectDateIsEmpty")]
        public string start_date { get; set; }
    }
}
