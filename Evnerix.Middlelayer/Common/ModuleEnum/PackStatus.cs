/*
 * Box packing states 1 to 4; Packing_Status has the same names and numbers.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PackStatus
    {
        FullBox = 1,

        TempBox = 2,

        WaitForFullBox = 3,

        Clear = 4,
    }
}
