using Evnerix.CommonUtil;
using Evnerix.CommonUtil.UniformConfigExtend;
using Evnerix.DataSchedule.Infrastructure.Extend;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace Evnerix.Schedule.Example
{
    /// <summary>
    /// Example scheduler host. It does the host's part once: registers the uniform config, reads the
    /// "ScheduleAllConfig" section (ScheduleAllRuleConfig), loads each job marked IsRun, in a library
    /// marked IsRun, from its assembly (AsseblyName: a name found beside this program or a .dll
    /// path) and calls PreInit, Execute and AfterExecute with a ScheduleContext. Timing by
    /// CronCondition is left to whatever starts the example (cron, a timer service).
    /// </summary>
    public class ScheduleHost
    {
        public static int Main(string[] args)
        {
            // The config centre: first argument, else env UNIFORM_CONFIG_URL, else appsettings.json.
            string url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("UNIFORM_CONFIG_URL")
                ?? (string)System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json")))["UniformConfigUrl"];
            var failed = 0;
            foreach (var run in RunOnce(url))
            {
                Console.WriteLine($"{run.Key}: {(run.Value == null ? "done" : "failed: " + run.Value)}");
                if (run.Value != null) failed++;
            }
            return failed == 0 ? 0 : 1;
        }

        /// <summary>
        /// Runs every configured job marked IsRun, in a library marked IsRun, once; gives each job's
        /// TypeName with null when it ran through, or the exception that stopped it.
        /// </summary>
        public static Dictionary<string, Exception> RunOnce(string configUrl)
        {
            UniformConfigFactory.RegisterConfig(configUrl);
            var context = new ScheduleContext { Config = ConfigFactory.GetConfig() };
            var rules = context.Config.GetSectionObj<ScheduleAllRuleConfig>("ScheduleAllConfig");
            var result = new Dictionary<string, Exception>();
            foreach (var lib in rules?.Configs ?? new List<ScheduleItemsConfig>())
            {
                if (!lib.IsRun) continue;
                foreach (var item in lib.ScheduleList ?? new List<ScheduleItem>())
                {
                    if (!item.IsRun) continue;
                    try
                    {
                        item.AsseblyName = lib.AsseblyName;
                        item.ItemType = LoadJobAssembly(lib.AsseblyName).GetType(item.TypeName, true);
                        item.JobInstance = (IScheduleJob)Activator.CreateInstance(item.ItemType);
                        item.JobInstance.PreInit(context);
                        item.JobInstance.Execute(context);
                        item.JobInstance.AfterExecute(context);
                        result[item.GetUniqueId()] = null;
                    }
                    catch (Exception ex)
                    {
                        result[item.GetUniqueId()] = ex is TargetInvocationException ? ex.InnerException : ex;
                    }
                }
            }
            return result;
        }

        private static readonly HashSet<string> _probeDirs = new HashSet<string>();

        /// <summary>
        /// A name already known to the program loads as is; otherwise name.dll beside the program,
        /// or the .dll path given, with its own folder probed for its dependencies.
        /// </summary>
        public static Assembly LoadJobAssembly(string name)
        {
            bool isFile = name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase);
            if (!isFile)
            {
                try { return Assembly.Load(new AssemblyName(name)); }
                catch (FileNotFoundException) { }
            }
            string path = Path.GetFullPath(isFile ? name : name + ".dll", AppContext.BaseDirectory);
            string dir = Path.GetDirectoryName(path);
            lock (_probeDirs)
            {
                if (_probeDirs.Add(dir))
                {
                    AssemblyLoadContext.Default.Resolving += (alc, an) =>
                    {
                        string dep = Path.Combine(dir, an.Name + ".dll");
                        return File.Exists(dep) ? alc.LoadFromAssemblyPath(dep) : null;
                    };
                }
            }
            return AssemblyLoadContext.Default.LoadFromAssemblyPath(path);
        }
    }
}
