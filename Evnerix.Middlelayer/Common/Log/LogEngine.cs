/*
 * Abstract log sink bound to one Module; subclasses implement Write per level, and Dispose does
 * nothing unless overridden.
 */
using System;

namespace Evnerix.Middlelayer.Common.Log
{
    public abstract class LogEngine : IDisposable
    {
        public abstract void Write(LogLevel level, string msg);
        protected Module Module { get; set; }

        protected LogEngine(Module module)
        {
            Module = module;
        }

        public virtual void Dispose()
        {
        }
    }
}
