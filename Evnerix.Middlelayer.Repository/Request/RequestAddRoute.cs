/*
 * Binds an integer product id to the RouteInfo entries in routes, which is null when omitted.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    public class RequestAddRoute
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public int productid { get; set; }

        public IEnumerable<RouteInfo> routes { get; set; }
    }
}
