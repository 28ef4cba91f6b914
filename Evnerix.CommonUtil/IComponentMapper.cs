/*
 * Abstracts converting a value of one type into another type.
 */
namespace Evnerix.CommonUtil
{
    public interface IComponentMapper
    {
        TDest Map<TSource, TDest>(TSource source);
    }
}
