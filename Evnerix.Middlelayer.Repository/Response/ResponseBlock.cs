using Evnerix.Middlelayer.Repository.Entities;
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Option lists for building process blocks.
    /// </summary>
    public class ResponseBlock
    {
        /// <summary>
        /// 工序名称
        /// </summary>
        public List<EvnerixTrDict> FuncName { get; set; }
        /// <summary>
        /// 工序类型
        /// </summary>
        public List<EvnerixTrDict> FuncType { get; set; }

        /// <summary>
        /// 组合类型
        /// </summary>
        public List<EvnerixTrDict> CombType { get; set; }

        /// <summary>
        /// 站位类型
        /// </summary>
        public Dictionary<int, string> Station { get; set; }
    }
}
