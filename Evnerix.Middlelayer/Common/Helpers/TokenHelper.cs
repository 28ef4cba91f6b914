/*
 * Extracts one query-string parameter from a URL, matching the name case-insensitively, and
 * percent-decodes its value.
 */
using System;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public static class TokenHelper
    {
        /// <summary>
        /// 从url的查询串中取参数值(名称不区分大小写)，没有时返回空串
        /// </summary>
        public static string GetQueryString(string name, string url)
        {
            var index = url.IndexOf('?');
            // Without a '?' the whole string is treated as the query, so "a=1&b=2" also works;
            // anything after '#' is cut off next.
            var query = index >= 0 ? url.Substring(index + 1) : url;
            var hash = query.IndexOf('#');
            if (hash >= 0)
            {
                query = query.Substring(0, hash);
            }
            foreach (var pair in query.Split('&'))
            {
                // A limit of 2 keeps any '=' inside the value, so "t=a=b" gives "a=b"; a bare "t"
                // gives an empty string, and the first matching pair wins.
                var kv = pair.Split('=', 2);
                if (kv[0].Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    // UnescapeDataString leaves '+' as it is rather than turning it into a space.
                    return kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : string.Empty;
                }
            }
            return string.Empty;
        }
    }
}
