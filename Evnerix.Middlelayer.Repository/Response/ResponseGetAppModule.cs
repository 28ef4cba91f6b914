/*
 * Describes one operation module together with the list of its sub-modules.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    public class ResponseGetAppModule
    {
        /// <summary>
        /// 操作模块
        /// </summary>
        public string module { get; set; }
        /// <summary>
        /// 操作的子模块
        /// </summary>
        public IList<ResponseGetSubAppModule> submod { get; set; }
        public ResponseGetAppModule()
        {
            // Starts the list empty rather than null, so entries can be added right after
            // construction.
            submod = new List<ResponseGetSubAppModule>();
        }
    }
}
