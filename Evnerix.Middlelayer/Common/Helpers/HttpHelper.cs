using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public class HttpHelper
    {
        private static readonly HttpClient HttpClient;

        static HttpHelper()
        {
            HttpClientHandler handler = new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.None
            };
            HttpClient = new System.Net.Http.HttpClient(handler);
            HttpClient.Timeout = TimeSpan.FromSeconds(60);
        }

        public static string HttpPost(string url, string ContenType, string postData = "", Encoding encode = null, Dictionary<string, string> heads = null)
        {
            try
            {
                var client = new WebClient { Encoding = System.Text.Encoding.UTF8 };
                if (encode != null)
                {
                    client.Encoding = encode;
                }
                if (heads != null && heads.Count > 0)
                {
                    foreach (var head in heads)
                    {
                        client.Headers.Add(head.Key, head.Value);
                    }
                }
                // Taken after encode is applied, so the bytes and the Content-Length value match
                // the encoding actually sent; for example, "é" is 2 bytes in UTF-8.
                byte[] data = client.Encoding.GetBytes(postData);
                client.Headers.Add(HttpRequestHeader.ContentType, ContenType);
                client.Headers.Add(HttpRequestHeader.ContentLength, data.Length.ToString());
                byte[] reponseData = client.UploadData($"http://{url}", data);
                return client.Encoding.GetString(reponseData);
            }
            catch (Exception ex)
            {
                throw new Exception("post error:" + ex.Message);
            }
        }

        /// <summary>
        /// HTTPS version of HttpPost that reports failures instead of throwing: (true, body) on
        /// success and (false, text) on a WebException. Exceptions of any other type still
        /// propagate.
        /// </summary>
        public static (bool, string) HttpPosts(string url, string ContenType, string postData = "", Encoding encode = null, Dictionary<string, string> heads = null)
        {
            var client = new WebClient { Encoding = System.Text.Encoding.UTF8 };
            try
            {
                if (encode != null)
                {
                    client.Encoding = encode;
                }
                if (heads != null && heads.Count > 0)
                {
                    foreach (var head in heads)
                    {
                        client.Headers.Add(head.Key, head.Value);
                    }
                }
                byte[] data = client.Encoding.GetBytes(postData);
                client.Headers.Add(HttpRequestHeader.ContentType, ContenType);
                client.Headers.Add(HttpRequestHeader.ContentLength, data.Length.ToString());
                byte[] reponseData = client.UploadData($"https://{url}", data);
                return (true, client.Encoding.GetString(reponseData));
            }
            catch (WebException e)
            {
                // An error status comes with a response, whose body is read as UTF-8 and returned.
                // A failure with no response, such as a timeout, returns only the exception
                // message.
                using (var response = e.Response as HttpWebResponse)
                {
                    if (response == null)
                    {
                        return (false, e.Message);
                    }
                    StringBuilder sb = new StringBuilder();
                    var sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8);
                    sb.Append(sr.ReadToEnd());
                    return (false, sb.ToString());
                }
            }
        }
        /// <summary>
        /// postData is passed to UploadFile as a local file name, so that file's contents are
        /// posted over plain HTTP. The response bytes are decoded with encode, or UTF-8 by default.
        /// </summary>
        public static string HttpPostFile(string url, string postData, Encoding encode = null)
        {
            try
            {
                var client = new WebClient { Encoding = System.Text.Encoding.UTF8 };
                if (encode != null)
                {
                    client.Encoding = encode;
                }
                client.Headers.Add(HttpRequestHeader.ContentType, "application/x-www-form-urlencoded");
                byte[] response = client.UploadFile($"http://{url}", postData);
                return client.Encoding.GetString(response);
            }
            catch (Exception exception)
            {
                throw new Exception("post error:" + exception.Message);
            }
        }

        public static string Get(string url, List<KeyValuePair<string, string>> paramArray)
        {
            try
            {
                var ret = "";
                url = $"http://{url}" + "?" + BuildParam(paramArray);
                var response = HttpClient.GetAsync(url);
                response.Wait();
                var message = response.Result;
                if (message.IsSuccessStatusCode)
                {
                    var task = message.Content.ReadAsStreamAsync();
                    task.Wait();
                    var stream = task.Result;
                    if (stream != null)
                    {
                        var sr = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8"));
                        ret = sr.ReadToEnd();
                        sr.Close();
                    }
                    else
                    {
                        throw new Exception("content is empty, " + message.ReasonPhrase);
                    }
                }
                else
                {
                    throw new Exception("get error:" + message.ReasonPhrase);
                }

                return ret;
            }
            catch (Exception ex)
            {
                // This catch also wraps the exceptions thrown just above. Since url was
                // reassigned, the final message holds the full URL with its query, plus the
                // complete text of the nested exception.
                throw new Exception("get " + url + " failed, error:" + ex?.ToString());
            }
        }

        /// <summary>
        /// Https Get请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="ContenType"></param>
        /// <param name="paramArray"></param>
        /// <param name="heads"></param>
        /// <returns></returns>
        public static (bool, string) Gets(string url, string ContenType, List<KeyValuePair<string, string>> paramArray, Dictionary<string, string> heads = null)
        {
            // HTTPS GET through a fresh WebClient that returns (true, body), or on a WebException
            // (false, error body or message), as HttpPosts does. paramArray must not be null
            // because its Count is read directly. With no items, the URL gets no '?'.
            try
            {
                var client = new WebClient { Encoding = System.Text.Encoding.UTF8 };
                if (heads != null && heads.Count > 0)
                {
                    foreach (var head in heads)
                    {
                        client.Headers.Add(head.Key, head.Value);
                    }
                }
                client.Headers.Add(HttpRequestHeader.ContentType, ContenType);
                if (paramArray.Count > 0)
                {
                    url = string.Format("https://{0}?{1}", url, BuildParam(paramArray));
                }
                else
                {
                    url = string.Format("https://{0}", url);
                }
                string ret = client.DownloadString(url);
                return (true, ret);
            }
            catch (WebException e)
            {
                using (var response = e.Response as HttpWebResponse)
                {
                    if (response == null)
                    {
                        return (false, e.Message);
                    }
                    StringBuilder sb = new StringBuilder();
                    var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                    sb.Append(sr.ReadToEnd());
                    return (false, sb.ToString());
                }
            }
        }
        /// <summary>
        /// Returns content unchanged when encode is null, and otherwise URL-encodes it as UTF-8.
        /// BuildParam always passes an encoding, so every key and value is encoded: a space becomes
        /// '+' and '&amp;' becomes %26.
        /// </summary>
        private static string Encode(string content, Encoding encode = null)
        {
            if (encode == null)
                return content;
            else
                return HttpUtility.UrlEncode(content, Encoding.UTF8);
        }

        /// <summary>
        /// Joins key=value pairs with '&amp;' in list order, and returns an empty string for a null
        /// or empty list. Because values are URL-encoded, TrimEnd removes only the separator added
        /// after the last pair.
        /// </summary>
        private static string BuildParam(List<KeyValuePair<string, string>> paramArray, Encoding encode = null)
        {
            var ret = "";
            if (encode == null)
                encode = Encoding.UTF8;
            if (paramArray != null && paramArray.Count > 0)
            {
                var param = "";
                foreach (var item in paramArray)
                {
                    param += string.Format("{0}={1}&", Encode(item.Key, encode), Encode(item.Value, encode));
                }
                if (param != "")
                {
                    param = param.TrimEnd(new char[] { '&' });
                }
                ret += param;
            }
            return ret;
        }
    }
}
