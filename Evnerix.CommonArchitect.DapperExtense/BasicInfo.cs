/*
 * Declares an empty public class with no members or behavior.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class BasicInfo
    {
        
    }
}
