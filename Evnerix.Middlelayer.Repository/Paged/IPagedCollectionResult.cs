/*
 * Read-only pair: one page's items and the overall count.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Paged
{
    /// <summary>
    /// 分页数据：当前页与总条数
    /// </summary>
    public interface IPagedCollectionResult<T>
    {
        IEnumerable<T> Data { get; }
        int Total { get; }
    }
}
