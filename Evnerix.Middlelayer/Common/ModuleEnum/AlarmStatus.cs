/*
 * Two alarm handling states; the default value 0 names neither.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum AlarmStatus
    {
        Operating = 1,
        Operated = 2
    }
}
