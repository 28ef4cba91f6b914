/*
 * Registers the running service with a Consul agent when this is switched on in CommonSetting.ini.
 * RegisterConsul reads the enable flag and asks GetEntity for the service and agent addresses,
 * which GetEntity builds from ConsulSetting.ini for the given module. It then registers the
 * service with an HTTP health check and deregisters it with the same id when the application
 * stops. A missing ConsulSetting.ini, a module without a case, or an unreadable module section
 * leaves the service unregistered, and startup continues.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.AppSettings;
using Evnerix.Middlelayer.Log;
using System;
using System.Threading.Tasks;

namespace Evnerix.ApiCommon.Utilities
{
    public static class Consul
    {
        /// <summary>
        /// Consul配置
        /// </summary>
        /// <param name="app"></param>
        /// <param name="lifetime"></param>
        public static IApplicationBuilder RegisterConsul(this IApplicationBuilder app, Middlelayer.Common.Module module, IHostApplicationLifetime lifetime)
        {
            // Get throws FileNotFoundException when CommonSetting.ini is missing. That exception
            // is not caught here, so it propagates out of Configure.
            var consulSetting = Config<ConsulEnableSetting>.Get();
            // Registration happens only when Enabled is exactly 1. A null result from an
            // unreadable file also skips it.
            if (consulSetting == null || consulSetting.ConsulEnabledSetting.Enabled != 1)
            {
                return app;
            }

            // This is null when ConsulSetting.ini is missing, the module has no case, or reading
            // its section failed. In each of those cases the method returns app unchanged.
            var serviceEntity = GetEntity(module);

            if (serviceEntity != null)
            {
                //创建consul客户端
                var consulClient = new global::Consul.ConsulClient(x => x.Address = new Uri($"http://{serviceEntity.ConsulIP}:{serviceEntity.ConsulPort}"));

                //健康检查
                var check = new global::Consul.AgentServiceCheck()
                {
                    // The check URL places HealthUrl directly after the port with nothing between,
                    // so HealthUrl must begin with a slash. For example, port 5000 with /health
                    // gives ...:5000/health.
                    DeregisterCriticalServiceAfter = TimeSpan.FromSeconds(5),//服务异常多久后注销
                    Interval = TimeSpan.FromSeconds(30),//健康检查时间间隔
                    HTTP = $"http://{serviceEntity.IP}:{serviceEntity.Port}{serviceEntity.HealthUrl}",
                    Timeout = TimeSpan.FromSeconds(3),
                };

                //服务注册信息
                var registration = new global::Consul.AgentServiceRegistration()
                {
                    // A new GUID is made on every start, so each run is a separate Consul
                    // instance. The same id is kept for deregistration on shutdown.
                    Checks = new[] { check },
                    ID = Guid.NewGuid().ToString(),
                    Name = serviceEntity.ServiceName,
                    Address = serviceEntity.IP,
                    Port = serviceEntity.Port,
                    Tags = new[] { $"urlprefix-/{serviceEntity.ServiceName}" }
                };

                // Blocks startup until the agent answers. A failed registration surfaces from Wait
                // as an AggregateException and is not caught here.
                consulClient.Agent.ServiceRegister(registration).Wait();
                // Runs on ApplicationStopping and blocks shutdown until the agent confirms the
                // removal. If the process ends without this hook, the agent drops the instance
                // through the check's critical-deregistration timer instead.
                lifetime.ApplicationStopping.Register(() => consulClient.Agent.ServiceDeregister(registration.ID).Wait());
            }

            return app;
        }

        /// <summary>
        /// Builds the addresses for a module. The agent address always comes from ApiConsulSetting,
        /// while the service IP, port and name come from that module's own settings type. Both are
        /// read from ConsulSetting.ini.
        /// </summary>
        private static ServiceEntity GetEntity(Middlelayer.Common.Module module)
        {
            try
            {
                var setting = Config<ApiConsulSetting>.GetConsul();
                if (setting == null)
                {
                    return null;
                }

                // Each case rereads ConsulSetting.ini into its own settings type. A null result or
                // a missing section throws NullReferenceException, which the catch below logs
                // before the method returns null.
                switch (module)
                {
                    case Middlelayer.Common.Module.ACC:
                        var accSetting = Config<ApiACCSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = accSetting.ACCSetting.ServiceIP,
                            Port = accSetting.ACCSetting.ServicePort,
                            ServiceName = accSetting.ACCSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    case Middlelayer.Common.Module.CNC:
                        var cncSetting = Config<ApiCNCSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = cncSetting.CNCSetting.ServiceIP,
                            Port = cncSetting.CNCSetting.ServicePort,
                            ServiceName = cncSetting.CNCSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    case Middlelayer.Common.Module.DNC:
                        var dncSetting = Config<ApiDNCSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = dncSetting.DNCSetting.ServiceIP,
                            Port = dncSetting.DNCSetting.ServicePort,
                            ServiceName = dncSetting.DNCSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    case Middlelayer.Common.Module.TOOLS:
                        var toolSetting = Config<ApiToolsSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = toolSetting.ToolsSetting.ServiceIP,
                            Port = toolSetting.ToolsSetting.ServicePort,
                            ServiceName = toolSetting.ToolsSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    // CONFIG is the member Startup passes for this service.
                    case Middlelayer.Common.Module.CONFIG:
                        var configSetting = Config<ApiConfigSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = configSetting.ConfigSetting.ServiceIP,
                            Port = configSetting.ConfigSetting.ServicePort,
                            ServiceName = configSetting.ConfigSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    case Middlelayer.Common.Module.WMS:
                        var wmsSetting = Config<ApiWmsSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = wmsSetting.WmsSetting.ServiceIP,
                            Port = wmsSetting.WmsSetting.ServicePort,
                            ServiceName = wmsSetting.WmsSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    case Middlelayer.Common.Module.TPM:
                        var tpmSetting = Config<ApiTpmSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = tpmSetting.TpmSetting.ServiceIP,
                            Port = tpmSetting.TpmSetting.ServicePort,
                            ServiceName = tpmSetting.TpmSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    case Middlelayer.Common.Module.TLM:
                        var tlmSetting = Config<ApiTlmSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = tlmSetting.TlmSetting.ServiceIP,
                            Port = tlmSetting.TlmSetting.ServicePort,
                            ServiceName = tlmSetting.TlmSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };

                    case Middlelayer.Common.Module.DASHBOARD:
                        var dashboardSetting = Config<ApiDashboardSetting>.GetConsul();
                        return new ServiceEntity
                        {
                            IP = dashboardSetting.DashboardSetting.ServiceIP,
                            Port = dashboardSetting.DashboardSetting.ServicePort,
                            ServiceName = dashboardSetting.DashboardSetting.ServiceName,
                            ConsulIP = setting.ConsulSetting.ConsulIP,
                            ConsulPort = setting.ConsulSetting.ConsulPort
                        };
                }
            }
            catch (Exception ex)
            {
                // The log write is started on the thread pool and not awaited, so GetEntity
                // returns null without waiting for it.
                Task.Run(() => Logger.WriteLineErrorAsync($"{ex.ToString()}"));
            }

            // Reached after an exception, and for any module value without a case.
            return null;
        }
    }
}
