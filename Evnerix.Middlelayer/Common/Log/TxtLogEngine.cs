/*
 * Writes log lines to one text file per day and module under the application base directory, away
 * from the caller's thread. Write wraps each entry in an action that appends to the file, queues
 * it and signals an event; a background thread started by the constructor waits on that event and
 * runs the queued actions. Dispose, or the finalizer if Dispose was never called, runs whatever is
 * still queued on the calling thread.
 */
using Evnerix.Middlelayer.Common.Helpers;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;

namespace Evnerix.Middlelayer.Common.Log
{
    public class TxtLogEngine : LogEngine
    {
        #region 常量
        private const string InfoTag = "I ; ";
        private const string DebguTag = "D ; ";
        private const string WarnTag = "W ; ";
        private const string ErrorTag = "E ; ";
        private const string VerboseTag = "V ; ";
        /// <summary>
        /// Set by WriteLog and reset by Process, it wakes the worker only after something has been
        /// queued.
        /// </summary>
        private readonly ManualResetEvent _hasLogEvent = new ManualResetEvent(false);
        private bool _disposed;
        ~TxtLogEngine()
        {
            DoDispose();
        }
        private void DoDispose()
        {
            // _disposed makes the drain run once, whichever of Dispose and the finalizer comes
            // first.
            if (!_disposed)
            {
                //同步读取
                foreach (Action action in _writeLogQueue)
                {
                    action.Invoke();
                }
                _disposed = true;
            }
        }
        #endregion 常量
        private readonly string _logDirectory;

        private readonly ConcurrentQueue<Action> _writeLogQueue;

        public TxtLogEngine(Module module) : base(module)
        {
            this._writeLogQueue = new ConcurrentQueue<Action>();
            this._logDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TxtLogs", module.ToString());
            if (!Directory.Exists(this._logDirectory))
            {
                Directory.CreateDirectory(this._logDirectory);
            }
            // A background thread does not keep the process alive at shutdown.
            Thread thread = new Thread(this.Process)
            {
                IsBackground = true
            };
            thread.Start();
        }

        public override void Write(LogLevel level, string msg)
        {
            try
            {
                WriteLog(level, msg);
            }
            catch (Exception) { }
        }

        private void Process()
        {
            while (true)
            {
                _hasLogEvent.WaitOne();
                _hasLogEvent.Reset();
                // The 100 ms pause lets further entries pile up so that one wake-up runs them
                // together.
                Thread.Sleep(100);
                foreach (Action action in this._writeLogQueue)
                {
                    try
                    {
                        action.Invoke();
                    }
                    catch (Exception) { }
                    // Each action run is followed by removing one item from the head of the queue.
                    this._writeLogQueue.TryDequeue(out var logQueue);
                }
            }
        }

        /// <summary>
        /// The lambda calls LogFilePath and FormatLog only when it runs, so the timestamp and the
        /// day file reflect when the worker writes, not when Write was called.
        /// </summary>
        private void WriteLog(LogLevel level, string content)
        {
            //队列写入
            _writeLogQueue.Enqueue(() => File.AppendAllText(LogFilePath(), FormatLog(level, content)));
            _hasLogEvent.Set();
        }

        private string LogFilePath()
        {
            string day = DateTime.Now.ToString("yyyyMMdd");
            return Path.Combine(this._logDirectory, "Log_" + day + ".log");
        }


        private string FormatLog(LogLevel level, string message)
        {
            DateTime now = DateTime.Now;
            StringBuilder sb = new StringBuilder();
            // Milliseconds are padded to three digits, so 7 ms becomes 007; the prefix reads
            // [yyyyMMddHHmmss,fff]- followed by a tag such as W ; for Warn. A level outside the
            // five cases gets no tag.
            sb.Append($"[{now:yyyyMMddHHmmss},{now.Millisecond:d3}]-");
            switch (level)
            {
                case LogLevel.Error:
                    sb.Append(ErrorTag);
                    break;
                case LogLevel.Warn:
                    sb.Append(WarnTag);
                    break;
                case LogLevel.Info:
                    sb.Append(InfoTag);
                    break;
                case LogLevel.Verbose:
                    sb.Append(VerboseTag);
                    break;
                case LogLevel.Debug:
                    sb.Append(DebguTag);
                    break;
            }
            sb.Append(message);
            sb.AppendLine();
            return sb.ToString();
        }

        public override void Dispose()
        {
            DoDispose();
            GC.SuppressFinalize(this);
        }
    }
}
