/*
 * Defers the value to a delegate that GetValue invokes on every call, so each built where clause
 * sees a fresh result.
 */
using System;

namespace Evnerix.CommonArchitect.DapperExtense
{
    public class DynamicValueParam : ICustomParam
    {
        public DynamicValueParam(Func<object> func)
        {
            _defaultFunc = func;
        }
        private Func<object> _defaultFunc;
        public object GetValue()
        {
            return _defaultFunc();
        }
    }
}
