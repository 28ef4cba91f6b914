/*
 * Signs and checks request parameters with HMAC-SHA256, and encrypts or decrypts short account
 * strings with AES-CBC. verificateRequestParams sorts the incoming parameters and joins them into
 * a body string. It then recomputes the token through generateResponseBodySignature and
 * HMACSHA256Encrypt_Base64 and compares it to the authToken the caller sent.
 * generateSaaSUsernameOrPwd and decryptMobilePhoneOrEMail form a pair: the first puts a random
 * 16-character IV in front of the Base64 ciphertext, and the second splits that same prefix off
 * before decrypting. Both AES paths take their key from the JavaKeyGenCode constant, decoded from
 * Base64.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public class HMACHelper
    {
        /// <summary>
        /// Decoded from Base64 into the AES key for every encrypt and decrypt call here. Its
        /// decoded length must be a legal AES key length, or assigning it to the cipher's Key
        /// throws.
        /// </summary>
        public const string JavaKeyGenCode = "YOUR_BASE64_AES_KEY";

        /// <summary>
        /// Returns the Base64 form of the raw 32-byte HMAC-SHA256 digest, which is always 44
        /// characters. Key and message are read as ASCII, so any non-ASCII character becomes '?'
        /// before hashing. A null secret becomes an empty key.
        /// </summary>
        public static string CreateToBase(string message, string secret)
        {
            secret = secret ?? "";
            var encoding = new ASCIIEncoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            using (var hmacsha256 = new HMACSHA256(keyByte))
            {
                byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
                return Convert.ToBase64String(hashmessage);
            }
        }

        /// <summary>
        /// Computes HMAC-SHA256 over the UTF-8 message and writes the 32-byte digest as 64
        /// lowercase hex characters. It then Base64-encodes that text, giving an 88-character
        /// result. CreateToBase, by contrast, encodes the raw digest.
        /// </summary>
        public static string Encrypt(string message, string secret)
        {
            secret = secret ?? "";
            var encoding = new UTF8Encoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(message);
            using (var hmacsha256 = new HMACSHA256(keyByte))
            {
                byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);

                var Signature = new StringBuilder();
                for (var i = 0; i < hashmessage.Length; i++)
                {
                    Signature.Append(hashmessage[i].ToString("x2"));
                }
                // The hex string holds only ASCII digits and letters, so this yields one byte per
                // character: 64 bytes, which Base64 turns into 88 characters.
                var buff = Encoding.Default.GetBytes(Signature.ToString());
                return Convert.ToBase64String(buff);
            }
        }

        /// <summary>
        /// wso rest接口验签
        /// </summary>
        /// <param name="nvc"></param>
        /// <returns></returns>
        public static bool verificateRequestParams(NameValueCollection nvc, string accessKey, int encryptLength = 128)
        {
            //过滤请求参数
            SortedDictionary<string, string> map = new SortedDictionary<string, string>();
            // Copying into a SortedDictionary makes the signed body list parameters in key order,
            // whatever order they arrived in. When a key repeats, nvc[key] gives its values joined
            // by commas.
            foreach (string key in nvc.Keys)
            {
                map.Add(key, nvc[key]);
            }
            string timeStemp = nvc["timeStamp"];
            // A '+' in a query string is decoded to a space, so spaces are turned back into '+' to
            // restore the Base64 token as it was sent.
            string authToken = nvc["authToken"]?.Replace(" ", "+");
            //移除authToken参数
            map.Remove("authToken");

            // Example: for timeStamp=123, a=x and authToken=T, the body is "a=x&timeStamp=123" and
            // the HMAC key is accessKey followed by 123.
            string body = string.Join("&", map.Select(a => a.Key + "=" + a.Value));
            string requestSignature = accessKey + timeStemp;
            string strresponseAuthToken = null;
            // Any failure while signing leaves strresponseAuthToken null, and the check below
            // turns that into false instead of an exception.
            try
            {
                strresponseAuthToken = generateResponseBodySignature(requestSignature, body);
            }
            catch (Exception)
            {
            }
            if (authToken == null || strresponseAuthToken == null)
            {
                return false;
            }
            return FixedTimeEquals(authToken, strresponseAuthToken);
        }

        /// <summary>
        /// Folds the length difference in first, then ORs the difference of every character pair up
        /// to the shorter length. It returns true only when lengths and all characters match, and
        /// it does not stop at the first mismatch.
        /// </summary>
        private static bool FixedTimeEquals(string a, string b)
        {
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }


        /// <summary>
        /// 生成响应体签名
        /// </summary>
        /// <param name="key"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public static string generateResponseBodySignature(String key, String body)
        {
            // The key argument becomes the HMAC key and body becomes the hashed message, so the
            // order is swapped when passed to HMACSHA256Encrypt_Base64(input, key).
            return HMACSHA256Encrypt_Base64(body, key, Encoding.UTF8);
        }

        /// <summary>
        /// HMACSHA256算法 + 字节集转Base64
        /// </summary>
        /// <param name="input">待加密数据</param>
        /// <param name="key">密钥</param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string HMACSHA256Encrypt_Base64(string input, string key, Encoding encoding)
        {
            // A null key is treated as an empty key. Key and input use the same encoding, so
            // signer and verifier must agree on it. The result is the 44-character Base64 form of
            // the 32-byte digest.
            key = key ?? "";
            byte[] keybyte = encoding.GetBytes(key);
            byte[] datebyte = encoding.GetBytes(input);
            using (var hmacsha256 = new HMACSHA256(keybyte))
            {
                byte[] hashmessage = hmacsha256.ComputeHash(datebyte);
                return Convert.ToBase64String(hashmessage);
            }
        }

        /// <summary>
        /// 生成SaaS账户用户名、密码
        /// </summary>
        /// <param name="key">accessKey</param>
        /// <param name="str">原始字符串</param>
        /// <returns>加密字符串（开头16字节随机生成的IV，后续密文）</returns>
        public static string generateSaaSUsernameOrPwd(string key, string str, int encryptLength)
        {
            //取原始GUID的部分字串作为IV
            string iv = (Guid.NewGuid()).ToString().Replace("-", "").Substring(0, 16);
            //aes加密
            string cipherText = "";

            // The IV is 16 hex characters of a fresh GUID, which encode to exactly the 16 bytes
            // AES needs. On failure the exception is passed on to the caller.
            try
            {
                cipherText = AESEncrypt(str, JavaKeyGenCode, iv, encryptLength);
            }
            catch (Exception)
            {
                throw;
            }
            // The result is the 16 IV characters in plain text followed by the Base64 ciphertext.
            // decryptMobilePhoneOrEMail relies on this layout to split it again.
            return iv + cipherText;
        }

        /// <summary>
        /// AES加密方法
        /// </summary>
        /// <param name="text">加密文本</param>
        /// <param name="password">JAVA密钥生成程序生成的密钥</param>
        /// <param name="iv">随即生成的iv</param>
        /// <param name="keySize">加密长度</param>
        /// <returns></returns>
        public static string AESEncrypt(string text, string password, string iv, int keySize = 256)
        {
            // RijndaelManaged keeps its default 128-bit block here, so the IV must be exactly 16
            // bytes.
            var rijndaelCipher = new RijndaelManaged();

            rijndaelCipher.Mode = CipherMode.CBC;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            // This setter throws unless the size is 128, 192 or 256. Assigning Key below sets the
            // size again from the decoded key length, so the key decides the size actually used.
            rijndaelCipher.KeySize = keySize; //加密长度

            var pwdBytes = Convert.FromBase64String(password);
            rijndaelCipher.Key = pwdBytes;  //加密秘钥

            var ivBytes = Encoding.UTF8.GetBytes(iv); //16字节
            rijndaelCipher.IV = ivBytes;

            var transform = rijndaelCipher.CreateEncryptor();

            var plainText = Encoding.UTF8.GetBytes(text);
            // PKCS7 pads to the next 16-byte boundary and always adds at least one byte. A 5-byte
            // text gives 16 bytes of ciphertext and 24 Base64 characters; a 16-byte text gives 32
            // bytes and 44 characters.
            var cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);

            return Convert.ToBase64String(cipherBytes);
        }

        /// <summary>
        /// 解密SaaS账户手机号或邮箱
        /// </summary>
        /// <param name="key">AK</param>
        /// <param name="str">内容：128/512</param>
        /// <returns>解密后文本</returns>
        public static string decryptMobilePhoneOrEMail(string key, string str, int encryptLength = 256)
        {
            // A null string, or one of 16 characters or fewer, cannot hold both an IV and
            // ciphertext, so it yields null.
            if (str != null && str.Length > 16)
            {
                // The first 16 characters are the IV written by generateSaaSUsernameOrPwd; the
                // rest is the Base64 ciphertext.
                string iv = str.Substring(0, 16);
                string text = str.Substring(16);
                string plainText = null;
                // Bad Base64, a wrong key or broken padding all end up here and return null.
                // Callers cannot tell such a failure apart from input that was too short.
                try
                {
                    plainText = AESDecrypt(text, JavaKeyGenCode, iv, encryptLength);
                }
                catch (Exception)
                {
                }
                return plainText;
            }
            return null;
        }


        /// <summary>
        /// AES解密方法
        /// </summary>
        /// <param name="text">加密密文</param>
        /// <param name="password">JAVA密钥生成程序生成的密钥</param>
        /// <param name="iv">iv</param>
        /// <param name="keySize">解密长度</param>
        /// <returns></returns>
        public static string AESDecrypt(string text, string password, string iv, int keySize = 256)
        {
            // Uses the same mode, padding, key source and 16-byte UTF-8 IV as AESEncrypt, so only
            // text made by that method with the same key and IV decrypts correctly.
            var rijndaelCipher = new RijndaelManaged();

            rijndaelCipher.Mode = CipherMode.CBC;
            rijndaelCipher.Padding = PaddingMode.PKCS7;
            rijndaelCipher.KeySize = keySize;

            var encryptedData = Convert.FromBase64String(text);
            var pwdBytes = Convert.FromBase64String(password);
            rijndaelCipher.Key = pwdBytes;

            var ivBytes = Encoding.UTF8.GetBytes(iv);
            rijndaelCipher.IV = ivBytes;

            var transform = rijndaelCipher.CreateDecryptor(rijndaelCipher.Key, rijndaelCipher.IV);

            // Strips the PKCS7 padding, and throws CryptographicException if the padding is
            // malformed.
            var plainText = transform.TransformFinalBlock(encryptedData, 0, encryptedData.Length);

            return Encoding.UTF8.GetString(plainText);
        }



    }
}
