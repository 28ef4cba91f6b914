/*
 * Marker derived from ColumnAttribute, so it can also carry a ColumnName.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class IgnoreAttribute : ColumnAttribute
    {
    }
}
