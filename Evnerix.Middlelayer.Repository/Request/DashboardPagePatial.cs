namespace Evnerix.Middlelayer.Repository.Request
{
    /// <summary>
    /// One panel of RequestAddDashboardPage.
    /// </summary>
    public class DashboardPagePatial
    {
    }
}
