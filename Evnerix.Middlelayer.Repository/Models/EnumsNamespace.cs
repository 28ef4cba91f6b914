namespace Evnerix.Middlelayer.Repository.Enums
{
    /// <summary>
    /// Placeholder so the namespace that the TpmRepository plan repository imports exists.
    /// </summary>
    public static class RepositoryEnums
    {
    }
}
namespace Evnerix.Middlelayer.Repository.Model
{
    /// <summary>
    /// Placeholder so the namespace that the TpmRepository plan repository imports exists.
    /// </summary>
    public static class RepositoryModel
    {
    }
}
