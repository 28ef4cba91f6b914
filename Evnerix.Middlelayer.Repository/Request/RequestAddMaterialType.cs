/*
 * Input for creating a material type. Both name and tcode are required and fail with NameIsEmpty
 * and tcodeIsEmpty. The parent reference pid is an optional string rather than an integer, while
 * RequestUpdateMaterialType adds an int id.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddMaterialType
    {
        /// <summary>
        /// 上级Id
        /// </summary>
        public string pid { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string name { get; set; }
        /// <summary>
        /// 物料编码
        /// </summary>
        [Required(ErrorMessage = "tcodeIsEmpty")]
        public string tcode { get; set; }
    }
}
