namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// One machine position of RequestSetLocation.
    /// </summary>
    public class SetLocation
    {
    }
}
