/*
 * Defines the classes that hold configuration values: each SettingBase subclass wraps one section
 * with a property named like that section, whose inner class holds the keys, and ServiceEntity
 * gathers one service's address with the Consul address and health URL.
 */
namespace Evnerix.Middlelayer.Common.AppSettings
{
    /// <summary>
    /// 配置文件(ini)绑定的配置类的基类
    /// </summary>
    public abstract class SettingBase
    {
    }

    /// <summary>
    /// [ConsulEnabledSetting] Enabled=1 时注册到Consul
    /// </summary>
    public class ConsulEnableSetting : SettingBase
    {
        public ConsulEnabled ConsulEnabledSetting { get; set; }
    }

    public class ConsulEnabled
    {
        public int Enabled { get; set; }
    }

    /// <summary>
    /// [ConsulSetting] ConsulIP, ConsulPort
    /// </summary>
    public class ApiConsulSetting : SettingBase
    {
        public ConsulAddress ConsulSetting { get; set; }
    }

    public class ConsulAddress
    {
        public string ConsulIP { get; set; }
        public int ConsulPort { get; set; }
    }

    /// <summary>
    /// 各模块服务的地址与名称
    /// </summary>
    public class ServiceSetting
    {
        /// <summary>
        /// ServiceSetting is not a SettingBase; it is only the inner part shared by the module
        /// wrappers below.
        /// </summary>
        public string ServiceIP { get; set; }
        public int ServicePort { get; set; }
        public string ServiceName { get; set; }
    }

    /// <summary>
    /// Each wrapper differs only in its property name, which names the section its ServiceSetting
    /// is read from; adding a module means adding a wrapper whose property matches the new section.
    /// </summary>
    public class ApiACCSetting : SettingBase { public ServiceSetting ACCSetting { get; set; } }
    public class ApiCNCSetting : SettingBase { public ServiceSetting CNCSetting { get; set; } }
    public class ApiDNCSetting : SettingBase { public ServiceSetting DNCSetting { get; set; } }
    public class ApiToolsSetting : SettingBase { public ServiceSetting ToolsSetting { get; set; } }
    public class ApiConfigSetting : SettingBase { public ServiceSetting ConfigSetting { get; set; } }
    public class ApiWmsSetting : SettingBase { public ServiceSetting WmsSetting { get; set; } }
    public class ApiTpmSetting : SettingBase { public ServiceSetting TpmSetting { get; set; } }
    public class ApiTlmSetting : SettingBase { public ServiceSetting TlmSetting { get; set; } }
    public class ApiDashboardSetting : SettingBase { public ServiceSetting DashboardSetting { get; set; } }

    /// <summary>
    /// 注册到Consul的服务
    /// </summary>
    public class ServiceEntity
    {
        /// <summary>
        /// IP and Port are the service's own address, ConsulIP and ConsulPort the registry's.
        /// </summary>
        public string IP { get; set; }
        public int Port { get; set; }
        public string ServiceName { get; set; }
        public string ConsulIP { get; set; }
        public int ConsulPort { get; set; }
        public string HealthUrl { get; set; }
    }
}
