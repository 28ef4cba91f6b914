/*
 * Holds one page of items together with the total count of matching rows, both set once in the
 * constructor.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Repository.Paged
{
    /// <summary>
    /// 分页数据
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PagedCollectionResult<T> : IPagedCollectionResult<T>
    {

        public IEnumerable<T> Data { get; private set; }

        public int Total { get; private set; }

        public PagedCollectionResult(IEnumerable<T> entities, long totalCount)
        {
            Data = entities;
            // Goes through a string to narrow long to int; a count above int.MaxValue throws
            // OverflowException.
            Total = int.Parse(totalCount.ToString());
        }
    }
}
