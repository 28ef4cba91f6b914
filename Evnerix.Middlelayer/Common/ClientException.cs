/*
 * Client-side exception holding the text in msg with ret fixed at 0; the base Exception message
 * isn't set.
 */
using System;

namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 客户端异常
    /// </summary>
    public class ClientException : Exception
    {
        public ClientException(string message)
        {
            msg = message;
            ret = 0;
        }
        public int ret { get; private set; }
        public string msg { get; private set; }
    }
}
