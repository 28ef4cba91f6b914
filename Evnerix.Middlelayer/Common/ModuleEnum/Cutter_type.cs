/*
 * Tool age flag: a new tool is 0, the default, and an old tool is 1.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum Cutter_type
    {
        NewTool = 0,
        OldTool = 1,
    }
}
