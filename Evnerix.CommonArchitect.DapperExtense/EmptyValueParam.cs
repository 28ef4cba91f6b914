/*
 * Parameter source whose GetValue always returns null.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    public class EmptyValueParam:ICustomParam
    {
        public object GetValue()
        {
            return null;
        }
    }
}
