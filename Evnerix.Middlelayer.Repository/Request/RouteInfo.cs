namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// One route step of RequestAddRoute.
    /// </summary>
    public class RouteInfo
    {
    }
}
