/*
 * Request bodies for dictionary entries, where category, key and value are each required.
 */
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestDict
    {
        [Required(ErrorMessage = "分类不能为空")]
        public string cat { get; set; }

        [Required(ErrorMessage = "键不能为空")]
        public string dkey { get; set; }

        [Required(ErrorMessage = "值不能为空")]
        public string dval { get; set; }

        public int creattime { get; set; }       
    }

    public class RequestModifyDict:RequestDict
    {
        /// <summary>
        /// Only the modify variant carries the entry id; the base class's validation rules still
        /// apply.
        /// </summary>
        public int id { get; set; }
    }
}
