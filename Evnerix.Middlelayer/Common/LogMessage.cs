/*
 * Plain log record. The five-argument constructor fills Id from IdHelper.Generate<string>() and
 * Time from the local clock, while the empty one leaves every property at its default.
 */
using Evnerix.Middlelayer.Common.Helpers;
using System;

namespace Evnerix.Middlelayer.Common
{
    public class LogMessage
    {
        public LogMessage()
        { }

        public LogMessage(LogLevel level, Module module, string message)
        {
            Id = IdHelper.Generate<string>();
            Time = DateTime.Now;
            Level = level;
            Module = module;
            Message = message;
        }

        public string Id { get; set; }
        public LogLevel Level { get; set; }
        public string Message { get; set; }
        public DateTime Time { get; set; }
        public Module Module { get; set; }
    }
}
