/*
 * An Exception subclass that keeps its constructor message twice, as Message and in msg, which
 * only the constructor sets.
 */
using System;

namespace Evnerix.ApiCommon.Exceptions
{
    /// <summary>
    /// 携带提示信息的通用异常，ApiExceptionFilter返回 ret 0 与该信息
    /// </summary>
    public class CommonException : Exception
    {
        public CommonException(string message) : base(message)
        {
            msg = message;
        }

        public string msg { get; private set; }
    }
}
