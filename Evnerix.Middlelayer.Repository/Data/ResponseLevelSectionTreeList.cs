namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// One department of the department and machine tree.
    /// </summary>
    public class ResponseLevelSectionTreeList
    {
    }
}
