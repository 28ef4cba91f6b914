/*
 * Writes log messages straight to the MiddleLayerLogs MongoDB collection through the shared
 * client, whatever module the engine was built for; the module travels inside each message. An
 * insert that throws is queued, and a background thread retries the queue each time a new failure
 * signals it, so callers never see database errors.
 */
using System.Threading;
using System.Threading.Tasks;
using System;
using Evnerix.Middlelayer.Common;
using System.Collections.Concurrent;
using System.Linq;

namespace Evnerix.Middlelayer.Log
{
    public class MongoLogEngine : LogEngine
    {
        private readonly ConcurrentQueue<LogMessage> _failedLogs;
        private bool _disposed = false;

        ~MongoLogEngine()
        {
            DoDispose();
        }

        private void DoDispose()
        {
            if (!_disposed)
            {
                _disposed = true;
            }

        }

        /// <summary>
        /// Signaled after each failed insert; the retry thread sleeps on it.
        /// </summary>
        private readonly ManualResetEvent _hasFailedLogEvent = new ManualResetEvent(false);

        public MongoLogEngine(Module module) : base(module)
        {
            _failedLogs = new ConcurrentQueue<LogMessage>();
            var retryThread = new Thread(RetryWrite) { IsBackground = true };
            retryThread.Start();
        }

        public override async Task WriteAsync(Evnerix.Middlelayer.Common.LogLevel level, string msg)
        {
            var logmsg = new LogMessage(level, Module, msg);
            try
            {
                // Task.Run moves the blocking insert off the caller's thread. Its exception
                // surfaces through await and lands in the catch.
                await Task.Run(() => { InsertLog(logmsg); });
            }
            catch (Exception)
            {
                EnqueueFailed(logmsg);
                _hasFailedLogEvent.Set();
            }
        }

        public override void Write(Evnerix.Middlelayer.Common.LogLevel level, string msg)
        {
            var logmsg = new LogMessage(level, Module, msg);
            try
            {
                InsertLog(logmsg);
            }
            catch (Exception)
            {
                EnqueueFailed(logmsg);
                _hasFailedLogEvent.Set();
            }
        }

        private void EnqueueFailed(LogMessage log)
        {
            try
            {
                _failedLogs.Enqueue(log);
                const int averageMessages = 500;
                // Caps the backlog: when the 501st entry arrives, the oldest one is dropped, so at
                // most 500 wait for retry.
                if (_failedLogs.Count > averageMessages)
                {
                    LogMessage removeLog;
                    _failedLogs.TryDequeue(out removeLog);
                }
            }
            catch
            {

            }
        }

        private void RetryWrite()
        {
            try
            {
                while (true)
                {
                    _hasFailedLogEvent.WaitOne();
                    // Reset right after waking so that failures arriving during the pass signal
                    // the next pass.
                    _hasFailedLogEvent.Reset();
                    Thread.Sleep(10);

                    if (_failedLogs.Any())
                    {
                        try
                        {
                            // Entries go back in queue order, and each is dequeued only after its
                            // insert succeeds. The first failure ends the pass, and the rest wait
                            // until another failed write sets the event.
                            foreach (var log in _failedLogs)
                            {
                                InsertLog(log);
                                LogMessage removeLog;
                                _failedLogs.TryDequeue(out removeLog);
                            }
                        }
                        catch (Exception)
                        {
                            // Entries that were not written stay queued for the next pass.
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

        }

        private void InsertLog(LogMessage log)
        {
            // InsertOne throws when the database cannot be reached, which is what routes a message
            // into the retry queue.
            MongoDbClient.Instance.MiddleLayerLogs.InsertOne(log);
        }

        public override void Dispose()
        {
            DoDispose();
            GC.SuppressFinalize(this);
        }
    }
}
