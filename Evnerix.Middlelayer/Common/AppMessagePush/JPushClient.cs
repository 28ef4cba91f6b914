/*
 * Sends push requests as JSON over HTTP POST with Basic credentials; SendPush builds the URL from
 * configuration and serializes the payload, and the static Post does the blocking send that
 * JSMSClient reuses with its own URL and credentials.
 */
using System;
using System.Net.Http;
using System.Text;
using Evnerix.Middlelayer.Common.AppMessagePush.Model;
using Evnerix.Middlelayer.Common.Configuration;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Common.AppMessagePush
{
    /// <summary>
    /// 极光推送客户端：POST {PushSetting:JPushUrl}/v3/push，Basic 认证(appkey:mastersecret)
    /// </summary>
    public class JPushClient
    {
        /// <summary>
        /// One HttpClient serves every instance and every Post call, so its 30 second timeout
        /// applies to both push and SMS.
        /// </summary>
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly string _auth;

        public JPushClient(string appKey, string masterSecret)
        {
            _auth = Convert.ToBase64String(Encoding.UTF8.GetBytes(appKey + ":" + masterSecret));
        }

        public HttpResponse SendPush(PushPayload payload)
        {
            var url = ConfigManager.GetValue("PushSetting", "JPushUrl", "https://api.jpush.cn").TrimEnd('/') + "/v3/push";
            return Post(url, _auth, JsonConvert.SerializeObject(payload));
        }

        /// <summary>
        /// 发送JSON并返回状态码与正文(JSMS客户端共用)
        /// </summary>
        internal static HttpResponse Post(string url, string auth, string json)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", auth);
            // Blocks until the reply arrives; an error status comes back in the result, while
            // network failures and timeouts throw.
            using (var response = Http.SendAsync(request).GetAwaiter().GetResult())
            {
                return new HttpResponse { StatusCode = response.StatusCode, Content = response.Content.ReadAsStringAsync().GetAwaiter().GetResult() };
            }
        }
    }
}
