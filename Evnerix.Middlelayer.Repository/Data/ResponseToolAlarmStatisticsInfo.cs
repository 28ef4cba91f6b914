namespace Evnerix.Middlelayer.Repository.Data
{
    /// <summary>
    /// One entry of a tool alarm statistics group.
    /// </summary>
    public class ResponseToolAlarmStatisticsInfo
    {
    }
}
