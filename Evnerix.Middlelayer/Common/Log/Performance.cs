/*
 * Times a block of code with Environment.TickCount. Each constructor records the start tick and
 * logs a starting line at Info; Dispose logs the end line with the elapsed milliseconds, at Warn
 * when it exceeds the threshold and at Info otherwise. Dispose is what ends the measurement, so a
 * using block bounds the timed region. The two shorter constructors fix the threshold at 100 ms,
 * and the third takes it as an argument.
 */
using System;

namespace Evnerix.Middlelayer.Common.Log
{
    /// <summary>
    /// 记录一个方法的执行时间
    /// </summary>
    public class Performance : IDisposable
    {
        private readonly int _performanceThreshold;
        private readonly string _message;
        private readonly int _startTime;

        /// <summary>
        /// 记录一个方法的执行情况
        /// </summary>
        /// <param name="message"></param>
        public Performance(string message)
        {
            _performanceThreshold = 100;
            _startTime = Environment.TickCount;
            _message = message;

            Logger.WriteLineInfo("Perf: " + _message + " starting");
        }

        /// <summary>
        /// 记录一个方法的执行情况,可以使用String.Format的参数
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public Performance(string format, params object[] args)
        {
            _performanceThreshold = 100;
            _startTime = Environment.TickCount;
            _message = string.Format(format, args);

            Logger.WriteLineInfo("Perf: " + _message + " starting");
        }

        /// <summary>
        /// 记录一个方法的执行情况,可以使用String.Format的参数以及指定超过多久才记录日志
        /// </summary>
        /// <param name="performanceThreshold">性能阈值，单位为ms，当超过此阈值时会作为Warning写入</param>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public Performance(int performanceThreshold, string format, params object[] args)
        {
            _performanceThreshold = performanceThreshold;
            _startTime = Environment.TickCount;
            _message = string.Format(format, args);

            Logger.WriteLineInfo("Perf: " + _message + " starting");
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            int stopTime = Environment.TickCount;
            // The subtraction is unchecked int arithmetic, so a TickCount wrap between start and
            // stop still gives the right elapsed time. Example: start 1000 and stop 1250 give 250,
            // which is over the default 100, so the line is written as a warning; exactly 100
            // stays at Info.
            int totalTime = stopTime - _startTime;
            if (totalTime > _performanceThreshold)
            {
                //大于性能阈值，将会作为警告写入
                Logger.WriteLineWarn(string.Format("Perf: {0} end. {1} ms", _message, totalTime));
            }
            else
            {
                Logger.WriteLineInfo(string.Format("Perf: {0} end. {1} ms", _message, totalTime));
            }
        }
    }
}
