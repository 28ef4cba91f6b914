namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Base of the machine responses.
    /// </summary>
    public class ResponseMachineBase
    {
    }
}
