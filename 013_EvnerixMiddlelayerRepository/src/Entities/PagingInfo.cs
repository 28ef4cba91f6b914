namespace Evnerix.Middlelayer.Repository.Entities.Paging
{
    /// <summary>
    /// Page number (1-based) and page size of a paged query.
    /// </summary>
    public class PagingInfo
    {
        public int page { get; set; } = 1;
        public int pagesize { get; set; } = 10;
    }
}
