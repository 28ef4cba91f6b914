using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 设置多个设备的工位
    /// </summary>
    public class RequestSetLocation
    {
        /// <summary>
        /// 多个设备的Id
        /// </summary>
        public IEnumerable<SetLocation> locations { get; set; }
    }
}
