/*
 * Application and configuration builder extensions. One serves the configured common file folder
 * as static files, one serves the DNC program zip folder under /Files, and one adds
 * OcelotSetting.json from the Setting folder to a configuration builder.
 */
using System;
using System.IO;

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;

using Evnerix.Middlelayer.Common.Helpers;

namespace Evnerix.ApiCommon.Utilities
{
    public static class FileSystem
    {
        /// <summary>
        /// 注册静态文件系统
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static IApplicationBuilder RegisterFileSystem(this IApplicationBuilder app)
        {
            var physicalPath = FileSystemHelper.GetPhysicalFolders(FileSystemHelper.CommonFileSetting.PhysicalFolder);

            // PhysicalFileProvider needs an absolute path to an existing folder and throws
            // otherwise. The configured RequestPath gets a slash in front, so a value of files
            // serves at /files/...
            app.UseStaticFiles(new StaticFileOptions()
            {
                FileProvider = new PhysicalFileProvider(physicalPath),
                RequestPath = "/" + FileSystemHelper.CommonFileSetting.RequestPath
            });
            return app;
        }

        /// <summary>
        /// 注册ocelot配置文件
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static IConfigurationBuilder RegisterOcelotSetting(this IConfigurationBuilder app)
        {
            var ocelotSettingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting", "OcelotSetting.json");
            // A missing OcelotSetting.json throws here instead of being skipped. AddJsonFile with
            // only a path also treats the file as required.
            if (!File.Exists(ocelotSettingPath))
            {
                throw new FileNotFoundException("can not found OcelotSetting.json");
            }

            app.AddJsonFile(ocelotSettingPath);
            return app;
        }

        /// <summary>
        /// 注册下载静态文件系统
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public static IApplicationBuilder RegisterDownSetting(this IApplicationBuilder app)
        {
            var physicalPath = FileSystemHelper.GetPhysicalFolders(FileSystemHelper.RootPath, "download/dnc/programs/zip/");

            app.UseStaticFiles(new StaticFileOptions()
            {
                FileProvider = new PhysicalFileProvider(physicalPath),
                RequestPath = "/Files"
            });
            return app;
        }
    }
}
