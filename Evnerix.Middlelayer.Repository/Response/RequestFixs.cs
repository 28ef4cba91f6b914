namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// One fix path of ResponseGetData.
    /// </summary>
    public class RequestFixs
    {
    }
}
