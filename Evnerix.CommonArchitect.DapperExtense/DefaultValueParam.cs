/*
 * Supplies a fixed value captured at construction and returned unchanged by every GetValue call,
 * as with the preset status=1 where parameter.
 */
namespace Evnerix.CommonArchitect.DapperExtense
{
    /// <summary>
    /// 最简单的数值参数,参数的输出值，已经按照bool值进行desc
    /// </summary>
    public class DefaultValueParam : ICustomParam
    {
        public DefaultValueParam(object value)
        {
            _defaulValue = value;
        }
        private object _defaulValue;

        public object GetValue()
        {
            return _defaulValue;
        }
    }
}
