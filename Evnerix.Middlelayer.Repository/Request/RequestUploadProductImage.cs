/*
 * Carries a collection of integer ids alongside a single img string.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// 上传产品图
    /// </summary>
    public class RequestUploadProductImage
    {
        public IEnumerable<int> ids { get; set; }

        public string img { get; set; } 
    }
}
