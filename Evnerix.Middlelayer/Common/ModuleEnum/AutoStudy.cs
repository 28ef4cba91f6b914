/*
 * On/off switch where Close is 0, the default, and Open is 1.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum AutoStudy
    {
        Close = 0,
        Open = 1,
    }
}
