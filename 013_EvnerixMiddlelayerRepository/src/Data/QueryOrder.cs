namespace Evnerix.Middlelayer.Repository.Query
{
    /// <summary>
    /// Sort direction of a query.
    /// </summary>
    public enum QueryOrder
    {
        Asc,
        Desc
    }
}
