namespace Evnerix.Middlelayer.Repository.Entities.Paging
{
    /// <summary>
    /// Placeholder so the namespace that the level-section repository imports exists.
    /// </summary>
    public static class RepositoryPaging
    {
    }
}
