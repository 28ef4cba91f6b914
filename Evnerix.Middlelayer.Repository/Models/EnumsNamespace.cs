namespace Evnerix.Middlelayer.Repository.Enums
{
    /// <summary>
    /// Placeholder so the namespace that 014's plan repository imports exists.
    /// </summary>
    public static class RepositoryEnums
    {
    }
}
namespace Evnerix.Middlelayer.Repository.Model
{
    /// <summary>
    /// Placeholder so the namespace that 014's plan repository imports exists.
    /// </summary>
    public static class RepositoryModel
    {
    }
}
