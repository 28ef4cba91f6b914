/*
 * Loads an INI file from the Setting folder under the application base directory and binds the
 * whole file to the settings type T. Each call rereads and rebinds its file, and nothing is cached
 * between calls.
 */
using Evnerix.Middlelayer.Common.AppSettings;
using Microsoft.Extensions.Configuration;
using System;
using System.IO;

namespace Evnerix.ApiCommon.Utilities
{
    public class Config<T> where T : SettingBase
    {


        /// <summary>
        /// 获取公共配置信息
        /// </summary>
        /// <returns></returns>
        public static T Get()
        {
            var dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting", "CommonSetting.ini");
            // Unlike the other two loaders, a missing CommonSetting.ini throws here rather than
            // returning null. The exception reaches callers such as RegisterConsul.
            if (!File.Exists(dataFile))
            {
                throw new FileNotFoundException("can not found Setting.ini.");
            }

            // A file that cannot be read or bound yields default(T). This is null because T
            // derives from the class SettingBase.
            try
            {
                var builder = new ConfigurationBuilder();
                builder.AddIniFile(dataFile);
                return builder.Build().Get<T>();
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// 获取consul配置信息
        /// </summary>
        /// <returns></returns>
        public static T GetConsul()
        {
            var dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting", "ConsulSetting.ini");
            if (!File.Exists(dataFile))
            {
                // ConsulSetting.ini is optional: without it the result is null, and GetEntity then
                // registers nothing.
                return default(T);
            }

            try
            {
                var builder = new ConfigurationBuilder();
                builder.AddIniFile(dataFile);
                return builder.Build().Get<T>();
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// 获取工装模块自身配置信息
        /// </summary>
        /// <returns></returns>
        public static T GetToolSetting()
        {
            var dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting", "ToolSetting.ini");
            if (!File.Exists(dataFile))
            {
                return default(T);
            }

            try
            {
                var builder = new ConfigurationBuilder();
                builder.AddIniFile(dataFile);
                return builder.Build().Get<T>();
            }
            catch
            {
                return default(T);
            }
        }
    }
}
