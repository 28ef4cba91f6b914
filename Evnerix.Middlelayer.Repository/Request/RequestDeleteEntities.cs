using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 公共 类型 + Id 的方法的 请求参数类
    /// </summary>
    public class RequestDeleteEntities
    {
        /// <summary>
        /// Ids
        /// </summary>
        public IEnumerable<int> ids { get; set; }
    }
}
