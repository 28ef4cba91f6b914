/*
 * Entry point of the service: registers the log engine for this module, then builds and runs the
 * web host with Startup.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.OpenApi.Models;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.AppSettings;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;

namespace Evnerix.ApiCommon
{
    public class Program
    {
        /// <summary>
        /// 本服务的模块
        /// </summary>
        public const Module Module = Evnerix.Middlelayer.Common.Module.Config;

        public static void Main(string[] args)
        {
            // Runs before the host is built, so it comes before all Startup code, including the
            // Consul and license steps that write to Logger.
            Logger.RegisterLogEngine(Module);
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder => webBuilder.UseStartup<Startup>());
    }
}
