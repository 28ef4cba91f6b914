/*
 * Pairs one page of entities with the total count of all matching rows, so a caller can page
 * through a result set.
 */
using System.Collections.Generic;

namespace Evnerix.Middlelayer.Dapper.ResultData
{
    public class PagedCollectionResult<T>
    {
        public IEnumerable<T> Data { get; private set; }

        public int Total { get; private set; }

        public PagedCollectionResult(IEnumerable<T> entities, long totalCount)
        {
            Data = entities;
            // The count goes through its text form into int, so any total above int.MaxValue makes
            // int.Parse throw OverflowException.
            Total = int.Parse(totalCount.ToString());
        }
    }
}
