namespace Evnerix.Middlelayer.Repository.Query
{
    /// <summary>
    /// Placeholder so the namespace that ApiConfigRepositoryBase imports exists.
    /// </summary>
    public static class RepositoryQuery
    {
    }
}
