/*
 * Sends blocking HTTP POST and GET requests through one HttpClient shared by every call and
 * returns the response body as a string. The static constructor builds that client once, with a
 * 60-second timeout and no automatic decompression. Each method waits on the async calls and does
 * not check the status code. Any failure is rethrown as a plain Exception carrying the URL and the
 * original message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public class HttpClientHelper
    {
        /// <summary>
        /// Created once in the static constructor and reused by both methods, so its timeout and
        /// handler apply to every request.
        /// </summary>
        private static readonly HttpClient HttpClient;

        static HttpClientHelper()
        {
            HttpClientHandler handler = new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.None
            };
            HttpClient = new System.Net.Http.HttpClient(handler);
            HttpClient.Timeout = TimeSpan.FromSeconds(60);
        }


        /// <summary>
        /// Posts postData as UTF-8 text with the given media type and extra headers. It returns the
        /// body whatever the status code, so error pages come back as normal results.
        /// </summary>
        public static string HttpPost(string url, string postData, string contentType = "application/json", Dictionary<string, string> headers = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url);
            if (headers != null)
            {
                // These go on the request headers, where HttpRequestHeaders.Add rejects content
                // headers such as Content-Type. That is why the media type is set on the content
                // below.
                foreach (KeyValuePair<string, string> kv in headers)
                {
                    request.Headers.Add(kv.Key, kv.Value);
                }
            }

            using (request)
            using (HttpContent httpContent = new StringContent(postData, Encoding.UTF8))
            {
                httpContent.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                request.Content = httpContent;
                try
                {
                    // Wait wraps failures such as a timeout in an AggregateException, and that
                    // exception's message is what ends up in the rethrown exception.
                    var response = HttpClient.SendAsync(request);
                    response.Wait();
                    var message = response.Result;
                    var task = message.Content.ReadAsStringAsync();
                    task.Wait();
                    return task.Result;
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("HttpPost {0} error: {1}", url, e.Message));
                }
            }
        }

        /// <summary>
        /// http的Get的请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="contentType"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        public static string HttpGet(string url, string contentType = "application/json", Dictionary<string, string> headers = null)
        {
            // A GET carries no content, so the content type is sent as a custom request header
            // named literally "ContentType".
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                request.Headers.Add("ContentType", contentType);
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> kv in headers)
                    {
                        request.Headers.Add(kv.Key, kv.Value);
                    }
                }
                try
                {
                    var response = HttpClient.SendAsync(request);
                    response.Wait();
                    var message = response.Result;
                    var task = message.Content.ReadAsStringAsync();
                    task.Wait();
                    return task.Result;
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("HttpGet {0} error: {1}", url, e.Message));
                }
            }
        }
    }
}
