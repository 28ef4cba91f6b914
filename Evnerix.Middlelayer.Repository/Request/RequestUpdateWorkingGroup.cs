using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 修改班组的请求实体
    /// </summary>
    public class RequestUpdateWorkingGroup
    {
        /// <summary>
        /// 班组Id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 分区Id
        /// </summary>
        public int sectionid { get; set; }

        /// <summary>
        /// 班组名称：必须
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string name { get; set; }

        /// <summary>
        /// 用户mid:多个用逗号分割
        /// </summary>
        public string user_mids { get; set; }

        /// <summary>
        /// 生效日期,格式：2018-12-02
        /// </summary>
        [Required(ErrorMessage = "EffectDateIsEmpty")]
        public string start_date { get; set; }
    }
}
