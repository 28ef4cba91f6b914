namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// A sub module of ResponseGetAppModule.
    /// </summary>
    public class ResponseGetSubAppModule
    {
    }
}
