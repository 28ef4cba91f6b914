namespace Evnerix.CommonUtil
{
    /// <summary>
    /// Structured log entry handed to ILogBasic and ILogSystem.
    /// </summary>
    public class LogBaseInfo
    {
    }
}
