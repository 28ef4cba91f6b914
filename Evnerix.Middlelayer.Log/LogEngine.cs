/*
 * Abstract base for log back ends. Each subclass is built for one Module, which it keeps in the
 * protected property, and implements synchronous and asynchronous writes of a level and a message.
 */
using Evnerix.Middlelayer.Common;
using System;
using System.Threading.Tasks;

namespace Evnerix.Middlelayer.Log
{
    public abstract class LogEngine : IDisposable
    {
        protected Module Module { get; set; }

        protected LogEngine(Module module)
        {
            Module = module;
        }

        public abstract Task WriteAsync(Evnerix.Middlelayer.Common.LogLevel level, string msg);

        public abstract void Write(Evnerix.Middlelayer.Common.LogLevel level, string msg);

        public virtual void Dispose()
        {

        }
    }
}
