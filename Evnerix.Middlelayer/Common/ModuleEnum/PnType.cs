/*
 * Part number kind: main is 1 and sub is 2.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum PnType
    {
        Main=1,

        Sub=2,
    }
}
