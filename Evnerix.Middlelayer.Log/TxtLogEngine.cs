/*
 * Writes log lines to a text file per day under a TxtLogs folder named after the module. Write
 * only queues a closure and signals an event. A background thread runs the queued closures, each
 * of which opens the day's file, appends one formatted line and closes it. A static lock per
 * module serializes file access across engines for the same module, and disposal runs whatever is
 * still queued.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Evnerix.Middlelayer.Common;

namespace Evnerix.Middlelayer.Log
{
    /// <summary>
    /// txt日志记录
    /// </summary>
    public class TxtLogEngine : LogEngine
    {
        private const string InfoTag = "I ; ";
        private const string DebguTag = "D ; ";
        private const string WarnTag = "W ; ";
        private const string ErrorTag = "E ; ";
        private const string VerboseTag = "V ; ";

        private bool _disposed = false;
        private readonly string _logDirectory;
        private readonly ConcurrentQueue<Action> _writeLogQueue;
        /// <summary>
        /// Shared by every instance, so two engines for the same module take the same lock before
        /// touching the same file.
        /// </summary>
        private static ConcurrentDictionary<Module, object> dictFileLock = new ConcurrentDictionary<Module, object>();
        ~TxtLogEngine()
        {
            DoDispose();
        }

        private void DoDispose()
        {
            if (!_disposed)
            {
                // Runs the pending writes on the calling thread without dequeuing them.
                foreach (var action in _writeLogQueue)
                {
                    action();
                }
                _disposed = true;
            }

        }

        private readonly ManualResetEvent _hasLogEvent = new ManualResetEvent(false);
        private readonly Evnerix.Middlelayer.Common.Module curModule;
        public TxtLogEngine(Module module) : base(module)
        {
            _writeLogQueue = new ConcurrentQueue<Action>();
            curModule = Module;
            // TryAdd keeps the first lock object if another engine for this module registered one
            // in between.
            if (!dictFileLock.ContainsKey(curModule))
                dictFileLock.TryAdd(curModule, new object());
            var basedir = AppDomain.CurrentDomain.BaseDirectory;
            _logDirectory = Path.Combine(basedir, "TxtLogs", module.ToString());

            if (!Directory.Exists(_logDirectory))
            {
                Directory.CreateDirectory(_logDirectory);
            }
            var processThread = new Thread(Process) { IsBackground = true };
            processThread.Start();
        }

        public override async Task WriteAsync(Evnerix.Middlelayer.Common.LogLevel level, string msg)
        {
            try
            {
                await Task.Run(() =>
                {
                    WriteLog(level, msg);

                });
            }
            catch (Exception)
            {

            }
        }
        
        public override void Write(Evnerix.Middlelayer.Common.LogLevel level, string msg)
        {
            try
            {
                WriteLog(level, msg);
            }
            catch (Exception)
            {

            }
        }

        private void Process()
        {
            while (true)
            {
                _hasLogEvent.WaitOne();
                _hasLogEvent.Reset();
                // Each action runs before it is dequeued. A write queued during the 100 ms sleep
                // sets the event again, so the next loop picks it up.
                foreach (var action in _writeLogQueue)
                {
                    action();
                    Action removeAction;
                    _writeLogQueue.TryDequeue(out removeAction);
                }
                Thread.Sleep(100);

            }
        }

        private void WriteLog(Evnerix.Middlelayer.Common.LogLevel level, string content)
        {
            _writeLogQueue.Enqueue(() =>
            {
                // Monitor.Enter with a ref flag records whether the lock was taken, so the finally
                // block only exits a lock it holds. Without a dictionary entry, the write proceeds
                // unlocked.
                var flag = false;
                if (dictFileLock.TryGetValue(curModule, out var fileLock))
                    Monitor.Enter(fileLock, ref flag);
                // The path and the timestamp are computed when the queued action runs, not when
                // Write was called. A message queued just before midnight can therefore land in
                // the next day's file.
                string filePath = LogFilePath();
                var log = FormatLog(level, content);

                FileStream _logStream = null;
                try
                {
                    // OpenOrCreate plus moving Position to Length gives an append; any I/O error
                    // is swallowed and that line is lost.
                    _logStream = new FileStream(filePath, FileMode.OpenOrCreate);
                    var body = Encoding.UTF8.GetBytes(log);
                    _logStream.Position = _logStream.Length;
                    _logStream.Write(body, 0, body.Length);
                }
                catch (Exception)
                {
                }
                finally
                {
                    try
                    {
                        if (_logStream != null)
                        {
                            _logStream.Flush();
                            _logStream.Close();
                            _logStream.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    if (flag)
                        Monitor.Exit(fileLock);
                }
            });
            // Set after enqueuing so the processing thread wakes to handle the new action.
            _hasLogEvent.Set();
        }

        private string LogFilePath()
        {
            string fileDate = DateTime.Now.ToString("yyyyMMdd");
            return Path.Combine(_logDirectory, $"Log_{fileDate}.log");
        }
        private string FormatLog(Evnerix.Middlelayer.Common.LogLevel level, string message)
        {
            var now = DateTime.Now;
            StringBuilder log = new StringBuilder();

            // Produces lines like "[yyyyMMddHHmmss,007]-W ; text": the milliseconds are padded to
            // three digits, then comes the level tag. A level outside the five cases gets no tag.
            log.Append($"[{now:yyyyMMddHHmmss},{now.Millisecond:d3}]-");
            switch (level)
            {
                case Evnerix.Middlelayer.Common.LogLevel.Error:
                    log.Append($"{ErrorTag}");
                    break;
                case Evnerix.Middlelayer.Common.LogLevel.Warn:
                    log.Append($"{WarnTag}");
                    break;
                case Evnerix.Middlelayer.Common.LogLevel.Info:
                    log.Append($"{InfoTag}");
                    break;
                case Evnerix.Middlelayer.Common.LogLevel.Verbose:
                    log.Append($"{VerboseTag}");
                    break;
                case Evnerix.Middlelayer.Common.LogLevel.Debug:
                    log.Append($"{DebguTag}");
                    break;
            }
            log.Append(message);
            log.AppendLine();
            return log.ToString();
        }

        public override void Dispose()
        {
            DoDispose();
            GC.SuppressFinalize(this);
        }
    }
}
