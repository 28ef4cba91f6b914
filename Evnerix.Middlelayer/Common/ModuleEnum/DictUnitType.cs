/*
 * Unit dictionary kind: meterunits is 0, the default, and convunits is 1.
 */
namespace Evnerix.Middlelayer.Common.ModuleEnum
{
    public enum DictUnitType
    {
        meterunits = 0,
        convunits = 1
    }

    
}
