namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// One shift of RequestShiftLists.
    /// </summary>
    public class RequestShiftList
    {
    }
}
