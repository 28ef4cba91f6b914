namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// Body for adding a record; the matching RequestUpdate type adds the row id.
    /// </summary>
    public class RequestAddMaterials
    {
    }
}
