/*
 * Rework scope from 0: the SN only, then deleting or keeping the car ID, then the box ID.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum ReworkCategory
    {
        Sn=0,

        DeleteCarId=1,

        RetainCarId=2,

        DeleteBoxId=3,

        RetainBoxId=4,

    }
}
