/*
 * The same four packing states and numbers as PackStatus, from full box at 1 to clear at 4.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum Packing_Status
    {
        FullBox = 1,

        TempBox = 2,

        WaitForFullBox = 3,

        Clear = 4,
    }
}
