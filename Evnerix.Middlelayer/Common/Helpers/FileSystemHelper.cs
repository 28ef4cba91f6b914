/*
 * Builds folder paths under the program's base directory and creates them when they are missing.
 * It also reads the static-file settings from the CommonFileSetting config section, and both
 * values default to "Files".
 */
using System;
using System.IO;
using Evnerix.Middlelayer.Common.Configuration;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// 静态文件目录：[CommonFileSetting] PhysicalFolder(相对程序目录)与RequestPath
    /// </summary>
    public static class FileSystemHelper
    {
        public static string RootPath => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Expression-bodied, so every access queries ConfigManager again and returns a new object.
        /// </summary>
        public static CommonFileSetting CommonFileSetting => new CommonFileSetting
        {
            PhysicalFolder = ConfigManager.GetValue("CommonFileSetting", "PhysicalFolder", "Files"),
            RequestPath = ConfigManager.GetValue("CommonFileSetting", "RequestPath", "Files")
        };

        /// <summary>
        /// 拼接出程序目录下的物理目录，不存在时创建
        /// </summary>
        public static string GetPhysicalFolders(params string[] folders)
        {
            // With no arguments the base directory itself is returned, and created if it is
            // missing.
            var path = RootPath;
            foreach (var folder in folders)
            {
                // If a segment is an absolute path, Path.Combine restarts from it and everything
                // before it, including the base directory, is discarded.
                path = Path.Combine(path, folder);
            }
            // CreateDirectory also creates missing parent folders, so ("Files", "img") yields
            // base/Files/img in one step; the Exists check only skips the call when the folder is
            // already there.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }

    public class CommonFileSetting
    {
        public string PhysicalFolder { get; set; }
        public string RequestPath { get; set; }
    }
}
