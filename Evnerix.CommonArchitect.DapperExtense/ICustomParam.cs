/*
 * Source of a where-parameter value, read each time SqlWhereExtend builds its parameters.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public interface ICustomParam
    {
        object GetValue();
    }
}
