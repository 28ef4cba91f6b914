/*
 * Input for creating a parameter. Only name is required. Unit and description start as empty
 * strings, so they are never null unless a caller sets null. RequestEditParameter reuses all of
 * this and adds an id.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddParameter
    {
        /// <summary>
        /// 参数名
        /// </summary>
        [Required(ErrorMessage = "NameIsEmpty")]
        public string name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; } = string.Empty;

        /// <summary>
        /// Module, category and code have no defaults, so they stay null when omitted.
        /// </summary>
        public string module { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public string type { get; set; }

        public string category { get; set; }

        public string code { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string description { get; set; } = string.Empty;

        /// <summary>
        /// Stays null when the client sends no list, so check it before enumerating.
        /// </summary>
        public IEnumerable<RequestKeyValue> selectValue { get; set; }
    }
}
