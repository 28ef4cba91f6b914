/*
 * Holds paging state: a page index and page size set by the constructor, and a total item count
 * set afterwards.
 */
namespace Evnerix.Middlelayer.Dapper
{
    public class Pagination
    {
        public int CurrentPageIndex { get; set; }

        public int PageSize { get; set; }

        public int TotalItemCount { get; set; }

        public Pagination(int pageIndex, int pageSize)
        {
            this.CurrentPageIndex = pageIndex;
            this.PageSize = pageSize;
        }

    }
}
