/*
 * Abstracts logging structured entries, with one method per severity instead of a level argument.
 */
namespace Evnerix.CommonUtil
{
    public interface ILogSystem
    {
        void LogInfo(LogBaseInfo logEnti);

        void LogWarn(LogBaseInfo logEnti);

        void LogError(LogBaseInfo logEnti);

        void LogCritical(LogBaseInfo logEnti);
    }

}
