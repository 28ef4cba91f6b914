/*
 * A disposable type created with a message, a format with arguments, or a threshold plus a format.
 * Its constructors and Dispose perform no work, so wrapping code in a using block with it changes
 * nothing.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using System;
using SysTimer = System.Timers.Timer;

namespace Evnerix.Middlelayer.Log
{
    public class Performance : IDisposable
    {        
        public Performance(string message)
        {           
        }

        public Performance(string format, params object[] args)
        {
            
        }

        public Performance(int performanceThreshold, string format, params object[] args)
        {
            
        }

        public void Dispose()
        {
            
        }
    }
}
