/*
 * Program change kind: Add is set to 1, so Update and Delete follow as 2 and 3.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ChangeProgramType
    {
        Add = 1,
        Update,
        Delete,
    }
}
