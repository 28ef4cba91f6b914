/*
 * Tracks the license state. CheckLicenseStatus reads a license string from Redis by key and passes
 * it to LicenseHelper. Register, called once at startup, makes sure the License folder exists,
 * logs when License.license is absent and starts a file watcher on that file. Created and changed
 * events reopen the file and read its text line by line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Builder;

using Evnerix.Middlelayer.Common.Extensions;

using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Redis;

namespace Evnerix.ApiCommon.Utilities
{
    public class License
    {
        /// <summary>
        /// 模块状态
        /// </summary>
        public static List<ModuleStatus> ModuleStatuses;
        private const string LicenseFileName = "License.license";

        /// <summary>
        /// 检测授权信息
        /// </summary>
        /// <param name="key"></param>
        public static LicenseInformation CheckLicenseStatus(string key)
        {
            var licenseInformation = new LicenseInformation();

            var license = RedisCache.Instance.GetLicense(key);
            // Blank or whitespace text counts as no license. A fresh LicenseInformation with only
            // Status set to Missing is returned, and LicenseHelper is not called.
            if (string.IsNullOrWhiteSpace(license))
            {
                licenseInformation.Status = LicenseStatus.Missing;
                return licenseInformation;
            }

            return LicenseHelper.GetLicenseStatus(license);
        }

        /// <summary>
        /// 注册
        /// </summary>
        public static void Register()
        {
            try
            {
                var licPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "License");
                // Creating the folder first gives the watcher an existing path to watch, even on a
                // first run with no license file.
                if (!Directory.Exists(licPath))
                {
                    Directory.CreateDirectory(licPath);
                }

                var licFile = Path.Combine(licPath, LicenseFileName);
                if (File.Exists(licFile))
                {
                    var data = File.ReadAllText(licFile);
                }
                else
                {
                    Logger.WriteLineError("license can not found.");
                }

                // The watcher is set up on a thread-pool task, so Register returns without
                // waiting. Errors inside that task do not reach the catch below.
                Task.Run(() => WatchLicense(licPath, LicenseFileName));
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not its stack trace.
                Logger.WriteLineError(ex.Message);
            }
        }

        private static void WatchLicense(string path, string fileName)
        {
            // Filter limits events to the license file name. Because IncludeSubdirectories is
            // true, a file of that name in a subfolder also raises events.
            var watch = new FileSystemWatcher()
            {
                Path = path,
                Filter = fileName,
            };
            watch.Changed += new FileSystemEventHandler(OnProcess);
            watch.Created += new FileSystemEventHandler(OnProcess);
            watch.Deleted += new FileSystemEventHandler(OnProcess);
            // OnProcess takes FileSystemEventArgs, the base type of RenamedEventArgs, so the same
            // method also fits the rename handler.
            watch.Renamed += new RenamedEventHandler(OnProcess);
            watch.EnableRaisingEvents = true;
            watch.NotifyFilter = NotifyFilters.Attributes
                                | NotifyFilters.CreationTime
                                | NotifyFilters.DirectoryName
                                | NotifyFilters.FileName
                                | NotifyFilters.LastAccess
                                | NotifyFilters.LastWrite
                                | NotifyFilters.Security
                                | NotifyFilters.Size;
            watch.IncludeSubdirectories = true;
        }

        private static void OnProcess(object source, FileSystemEventArgs e)
        {
            // Deleted and renamed events are received but do nothing.
            if (e.ChangeType == WatcherChangeTypes.Created)//创建
            {
                Read(e.FullPath);
            }
            else if (e.ChangeType == WatcherChangeTypes.Changed) //修改
            {
                Read(e.FullPath);
            }
            else if (e.ChangeType == WatcherChangeTypes.Deleted || e.ChangeType == WatcherChangeTypes.Renamed) //删除或者重命名
            {
            }
        }

        private static void Read(string filePath)
        {
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing. FileMode.Open throws if the file is gone by the time the event is
            // handled.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                StreamReader sr = new StreamReader(fs, Encoding.Default);
                StringBuilder sb = new StringBuilder();
                //开始读取

                while (!sr.EndOfStream)
                {
                    sb.AppendLine(sr.ReadLine());
                }
            }
        }
    }
}
