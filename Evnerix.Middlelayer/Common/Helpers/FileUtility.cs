/*
 * Maps incoming file paths to locations under the entry assembly's directory, and reads text files
 * with an encoding picked from their byte-order mark. Most path helpers keep only the file name of
 * the input and place it under a fixed relative folder. One helper also keeps the input's parent
 * folder segment, and another ignores its input and builds a time-stamped name. GetText asks
 * GetEncoding, which relies on CheckBytes, to choose a decoder before reading.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Evnerix.CommonUtil;
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Reflection;
using System.Text;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public class FileUtility
    {
        /// <summary>
        /// Any directory part of the input is discarded, so "x/y/prog.nc" and "prog.nc" resolve to
        /// the same file under upload/dnc/programs.
        /// </summary>
        public static string GetTruePath(string path)
        {
            string name = Path.GetFileName(path);
            string dnc = Path.Combine("upload/dnc/programs/", name);
            string binPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            return Path.Combine(binPath, dnc);
        }

        public static string GetTruePathFL(string path)
        {
            string name = Path.GetFileName(path);

            //获取时间戳
            string[] arr = path.Split('/');
            string time = "";
            // Example: "a/b/x.png" gives three parts and time "b", producing
            // binPath/TemporaryFiles/image/b/x.png; with fewer than three parts time stays empty
            // and Path.Combine skips it.
            if (arr.Length > 2)
            {
                time = arr[arr.Length - 2].ToString();
            }

            string dnc = Path.Combine("TemporaryFiles/image/", time, name);
            string binPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            return Path.Combine(binPath, dnc);
        }

        public static string GetTruePathDffl(string path)
        {
            // Local time to the second, so two calls within the same second return the same path.
            string name = String.Format("AdjustmentCertificate-{0:yyyyMMddHHmmss}.xlsx", DateTime.Now);
            string dnc = Path.Combine("TemporaryFiles/image/", name);
            string binPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            return Path.Combine(binPath, dnc);
        }

        public static string GetEsopTruePath(string path)
        {
            string name = Path.GetFileName(path);
            string dnc = Path.Combine("image", name);
            string binPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            return Path.Combine(binPath, dnc);
        }

        public static string GetAccTruePath(string path)
        {
            string name = Path.GetFileName(path);
            string dnc = Path.Combine("upload/acc/LabelFile/", name);
            string binPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            return Path.Combine(binPath, dnc);
        }

        public static string GetDisplayPath(string path)
        {
            string name = Path.GetFileName(path);
            // Unlike the other helpers this returns a relative, slash-rooted path, not one under
            // the binary directory.
            return Path.Combine("/dnc/programs/", name);
        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string GetFileSize(int size)
        {
            int num = 0;

            // Integer division truncates and the test is strictly greater, so 1536 gives "1 KB",
            // 1024 stays "1024 B", and 1048576 gives "1024 KB".
            while (size > 1024)
            {
                size /= 1024;
                num++;
            }

            string suffix = "B";

            // Zero or negative sizes never enter the loop and are reported in "B".
            switch (num)
            {
                case 1:
                    suffix = "KB";
                    break;
                case 2:
                    suffix = "MB";
                    break;
                case 3:
                    suffix = "GB";
                    break;
                case 4:
                    suffix = "TB";
                    break;
            }

            return size.ToString() + " " + suffix;

        }

        /// <summary>
        /// 获取文档内容
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetText(string path)
        {

            // Makes code-page encodings available to the reader.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            StringBuilder stringBuilder = new StringBuilder();

            // The file is opened once here to sniff the mark and again by the StreamReader below.
            Encoding encoding = GetEncoding(path, Encoding.Default);

            using (StreamReader sr = new StreamReader(path, encoding))
            {
                stringBuilder.Append(sr.ReadToEnd());
            }

            return stringBuilder.ToString();

        }

        /// <summary>
        /// 获取文档编码格式
        /// </summary>
        private static Encoding GetEncoding(string file, Encoding defEnc)
        {
            using (var fs = File.OpenRead(file))
            {
                if (!fs.CanRead)
                    return null;
                var bytes = new byte[4];
                int readCount = fs.Read(bytes, 0, 4);
                // Files shorter than two bytes cannot carry a mark, so the caller's default is
                // used.
                if (readCount < 2)
                    return defEnc;
                // The four-byte checks must come first because the UTF-32 little-endian mark FF FE
                // 00 00 begins with the UTF-16 little-endian mark FF FE.
                if (readCount >= 4 && CheckBytes(bytes, 4, 0x00, 0x00, 0xFE, 0xFF))
                    return new UTF32Encoding(true, true);   //UCS-4 big-endian
                if (readCount >= 4 && CheckBytes(bytes, 4, 0xFF, 0xFE, 0x00, 0x00))
                    return new UTF32Encoding(false, true);  //UCS-4 little-endian
                if (readCount >= 3 && CheckBytes(bytes, 3, 0xEF, 0xBB, 0xBF))
                    return new UTF8Encoding(true);          //UTF-8 bom
                if (CheckBytes(bytes, 2, 0xFE, 0xFF))
                    return new UnicodeEncoding(true, true); //UTF-16 big-endian
                if (CheckBytes(bytes, 2, 0xFF, 0xFE))
                    return new UnicodeEncoding(false, true);//UTF-16 little-endian
                return defEnc;
            }
        }

        /// <summary>
        /// Compares the first count bytes with values, so values must hold at least count entries.
        /// </summary>
        private static bool CheckBytes(byte[] bytes, int count, params int[] values)
        {
            for (int i = 0; i < count; i++)
                if (bytes[i] != values[i])
                    return false;
            return true;
        }

    }
}
