/*
 * Reads key values from one ini file, loading it lazily on the first GetValue call and sharing the
 * result for later calls.
 */
using System;
using System.IO;
using Microsoft.Extensions.Configuration;

namespace Evnerix.Middlelayer.Common.Configuration
{
    /// <summary>
    /// 读取程序目录下Setting/CommonSetting.ini(与ApiCommon的Config&lt;T&gt;同一文件)
    /// </summary>
    public static class ConfigManager
    {
        /// <summary>
        /// The true arguments make the file optional and reload it on change, so a missing file
        /// gives only the defaults.
        /// </summary>
        private static readonly Lazy<IConfiguration> configuration = new Lazy<IConfiguration>(() =>
            new ConfigurationBuilder()
                .AddIniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting", "CommonSetting.ini"), true, true)
                .Build());

        /// <summary>
        /// 取[section] key的值，没有时返回defaultValue
        /// </summary>
        public static T GetValue<T>(string section, string key, T defaultValue)
        {
            return configuration.Value.GetValue($"{section}:{key}", defaultValue);
        }
    }
}
