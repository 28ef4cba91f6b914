namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// Body for adding a client version; UpdateClientVersion adds the row id.
    /// </summary>
    public class AddClientVersion
    {
    }
}
