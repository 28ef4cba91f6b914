/*
 * Wraps a collection of AddProjectLevelSection items under the property title, which is null when
 * omitted.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddProjectLevelSection
    {
        /// <summary>
        /// 职责部分名称集合
        /// </summary>
        public IEnumerable<AddProjectLevelSection> title { get; set; }
    }
}
