namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// One print record of RequestPrintRecords.
    /// </summary>
    public class RequestPrint
    {
    }
}
