/*
 * Input for setting a project's level labels. The projectid is required and fails with
 * ProjectIdIsEmpty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddProjectLevel
    {
        [Required(ErrorMessage = "ProjectIdIsEmpty")]
        public string projectid { get; set; }

        /// <summary>
        /// Each ProjectLevel needs a title, and its id is 0 when no earlier label id is sent; the
        /// list itself is null when omitted.
        /// </summary>
        public IEnumerable<ProjectLevel> levelarr { get; set; }
    }

    public class ProjectLevel
    {
        /// <summary>
        /// 职责等级标签
        /// </summary>
        [Required(ErrorMessage = "TitleIsEmpty")]
        public string title { get; set; }

        /// <summary>
        /// 职责等级之前标签Id
        /// </summary>
        public int id { get; set; } = 0;
    }
}
