/*
 * Server-side exception whose msg is an int code rather than text, with ret always 0 and no base
 * message.
 */
using System;

namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 服务端异常
    /// </summary>
    public class ServerException : Exception
    {
        public ServerException(int message) : base()
        {
            msg = message;
            ret = 0;
        }
        public int msg { get; private set; }
        public int ret { get; private set; }
    }
}
