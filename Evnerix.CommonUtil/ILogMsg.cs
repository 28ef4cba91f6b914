/*
 * Abstracts logging plain text messages at four severities: info, warn, error, critical.
 */
namespace Evnerix.CommonUtil
{
    public interface ILogMsg
    {
        void LogInfo(string message);
        void LogWarn(string message);
        void LogError(string errMessage);
        void LogCritical(string criMessage);
    }

}
