/*
 * Declares SpecificationSearchContext, an empty class with no members or behavior.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class SpecificationSearchContext
    {
    }
}
