using ConfigCentre;
using Microsoft.Extensions.Configuration;
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

namespace Evnerix.DW.UnitTest
{
    /// <summary>
    /// Starts the config centre stand-in at "UnifromUrl" with its shipped data before any test; when
    /// the port is already served (e.g. started by CI) that server is used.
    /// </summary>
    internal static class ConfigCentreStart
    {
        [ModuleInitializer]
        internal static void Start()
        {
            var configs = new ConfigurationBuilder()
                .AddJsonFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.json")).Build();
            var url = new Uri(configs["UnifromUrl"]);
            try
            {
                new ConfigCentreServer(url.Port, Path.Combine(AppContext.BaseDirectory, "config-centre.json")).Start();
            }
            catch (HttpListenerException)
            {
            }
        }
    }
}
