/*
 * Names the fields of a packed box list, numbered 0 to 5 in order from BoxID to TransDateTime.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PackBoxList
    {
        BoxID=0,

        Region=1,

        FullQty=2,

        IP=3,

        UID=4,

        TransDateTime=5,
    }
}
