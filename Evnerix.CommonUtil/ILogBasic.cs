/*
 * Defines four log levels and a logger taking a level plus entry.
 */
namespace Evnerix.CommonUtil
{
    public enum LogLevel
    {
        Warn, Info, Error, Critical
    }

    public interface ILogBasic
    {
        void LogBasic(LogLevel levelInfo, LogBaseInfo logEnti);
    }

}
