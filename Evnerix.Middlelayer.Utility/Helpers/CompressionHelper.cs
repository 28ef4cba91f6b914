using System.IO;
using System.IO.Compression;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    /// <summary>
    /// Reads a whole stream into memory and returns it compressed as raw DEFLATE or as GZip.
    /// </summary>
    public class CompressionHelper
    {
        /// <summary>  
        /// DEFLATE流压缩  
        /// </summary>  
        /// <param name="stream"></param>  
        /// <returns></returns>  
        public static byte[] DeflateByte(Stream stream)
        {
            if (stream == null)
            {
                // A null stream yields null, not an empty array.
                return null;
            }
            var b = StreamToBytes(stream);
            using var zStream = new MemoryStream();
            // The compressor must be disposed before ToArray, because the final compressed block
            // is only written on dispose.
            using (var ds = new DeflateStream(zStream, CompressionMode.Compress))
            {
                ds.Write(b, 0, b.Length);
            }

            return zStream.ToArray();
        }

        /// <summary> 
        /// GZIP + DEFLATE压缩 
        /// </summary> 
        /// <param name="stream">ZIP压缩流</param> 
        /// <returns></returns> 
        public static byte[] GzipDeflateByte(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            var b = StreamToBytes(stream);
            using var zStream = new MemoryStream();
            using (var gs = new GZipStream(zStream, CompressionMode.Compress))
            {
                gs.Write(b, 0, b.Length);
            }

            return zStream.ToArray();
        }

        /// <summary>
        /// 把流转换成二进制数组
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static byte[] StreamToBytes(Stream stream)
        {
            // Needs a seekable stream with a known Length; it is rewound to the start before reading,
            // and again afterwards.
            stream.Seek(0, SeekOrigin.Begin);
            var b = new byte[stream.Length];
            // A single Read call may return fewer bytes than requested, so reading repeats until
            // the buffer is full or the stream ends.
            stream.ReadAtLeast(b, b.Length, throwOnEndOfStream: false);
            stream.Seek(0, SeekOrigin.Begin);
            return b;
        }
    }
}
