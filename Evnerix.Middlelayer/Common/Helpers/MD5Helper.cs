/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 lowercase hex
 * characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public static class MD5Helper
    {
        /// <summary>
        /// 32位小写MD5(UTF-8)
        /// </summary>
        public static string Get32MD5(string input)
        {
            // A null input throws here, inside Encoding.GetBytes.
            var hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            var sb = new StringBuilder(32);
            foreach (var b in hash)
            {
                // "x2" pads each byte to two digits, e.g. 0x0a becomes "0a", which keeps the
                // length at exactly 32.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
