/*
 * Static entry point that holds one shared log engine and forwards each message to it with a fixed
 * level. An engine must be registered first; until then, every write call returns without doing
 * anything. Registering again replaces the engine for all callers.
 */
using System.Threading.Tasks;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Configuration;

namespace Evnerix.Middlelayer.Log
{
    public class Logger
    {
        private static LogEngine _logEngine;

        public static bool Debug { get; set; } = false;

        /// <summary>
        /// Always uses text files and ignores the LogSetting type.
        /// </summary>
        public static void RegisterTxtLogEngine(Evnerix.Middlelayer.Common.Module module)
        {
            _logEngine = new TxtLogEngine(module);
            WriteLineInfo($"module: {module} has been activated.");
        }

        public static void RegisterLogEngine(Evnerix.Middlelayer.Common.Module module)
        {
            // Type 1, also the default when the setting is absent, selects text files and 2
            // selects MongoDB. Any other value keeps whatever engine was registered before,
            // possibly none, and the activation message below goes to that engine.
            int logType = ConfigManager.GetValue<int>("LogSetting", "Type", 1);

            if (logType == 1)
            {
                _logEngine = new TxtLogEngine(module);
            }
            else if (logType == 2)
            {
                _logEngine = new MongoLogEngine(module);
            }

            WriteLineInfo($"module: {module} has been activated.");
        }

        public static void WriteLineInfo(string msg)
        {
            // The null check makes logging before registration a silent no-op rather than an
            // exception.
            _logEngine?.Write(Evnerix.Middlelayer.Common.LogLevel.Info, msg);
        }

        public static async Task WriteLineInfoAsync(string msg)
        {
            if (_logEngine != null)
                await _logEngine.WriteAsync(Evnerix.Middlelayer.Common.LogLevel.Info, msg).ConfigureAwait(false);
        }

        public static void WriteLineWarn(string msg)
        {
            _logEngine?.Write(Evnerix.Middlelayer.Common.LogLevel.Warn, msg);
        }

        public static async Task WriteLineWarnAsync(string msg)
        {
            if (_logEngine != null)
                await _logEngine.WriteAsync(Evnerix.Middlelayer.Common.LogLevel.Warn, msg).ConfigureAwait(false);
        }

        public static void WriteLineError(string msg)
        {
            _logEngine?.Write(Evnerix.Middlelayer.Common.LogLevel.Error, msg);
        }

        public static async Task WriteLineErrorAsync(string msg)
        {
            if (_logEngine != null)
                await _logEngine.WriteAsync(Evnerix.Middlelayer.Common.LogLevel.Error, msg).ConfigureAwait(false);
        }

        public static void WriteLineVerbose(string msg)
        {
        }

        public static async Task WriteLineVerboseAsync(string msg)
        {
        }

        public static void WriteLineDebug(string msg)
        {
        }

        public static async Task WriteLineDebugAsync(string msg)
        {
        }
    }

}
