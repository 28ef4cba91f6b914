/*
 * HttpHelper does a blocking GET with a per-call timeout and returns the body text, and JsonHelper
 * turns that text into a typed object through Json.NET.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Evnerix.CommonUtil.UniformConfigExtend
{
    /// <summary>
    /// GET requests to the config centre.
    /// </summary>
    internal static class HttpHelper
    {
        /// <summary>
        /// A single HttpClient is shared by every call, so connections are reused; settings for
        /// each request go on its own message.
        /// </summary>
        private static readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// Returns the response body; a non-success status throws.
        /// </summary>
        public static string GetRequest(string url, string contentType, int timeoutMs)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            using (var cts = new System.Threading.CancellationTokenSource(timeoutMs))
            {
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(contentType));
                // Send is synchronous; once timeoutMs elapses, the token cancels the call and an
                // OperationCanceledException is raised.
                using (var response = _client.Send(request, cts.Token))
                {
                    response.EnsureSuccessStatusCode();
                    return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
        }
    }

    internal static class JsonHelper
    {
        public static T DeserializeObj<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
