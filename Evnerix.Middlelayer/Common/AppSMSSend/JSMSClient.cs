/*
 * Sends template SMS requests: the credentials are encoded once in the constructor, and each send
 * reads the base URL from configuration and reuses JPushClient.Post, so both clients share one
 * HttpClient and its timeout.
 */
using System;
using System.Text;
using Evnerix.Middlelayer.Common.AppMessagePush;
using Evnerix.Middlelayer.Common.AppMessagePush.Model;
using Evnerix.Middlelayer.Common.AppSMSSend.Model;
using Evnerix.Middlelayer.Common.Configuration;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Common.AppSMSSend
{
    /// <summary>
    /// 极光短信客户端：POST {PushSetting:JSMSUrl}/v1/messages，Basic 认证(appkey:mastersecret)
    /// </summary>
    public class JSMSClient
    {
        private readonly string _auth;

        public JSMSClient(string appKey, string masterSecret)
        {
            _auth = Convert.ToBase64String(Encoding.UTF8.GetBytes(appKey + ":" + masterSecret));
        }

        public HttpResponse SendTemplateMessage(TemplateMessage message)
        {
            // Trailing slashes are trimmed before the path is appended; the default applies when
            // the setting is missing.
            var url = ConfigManager.GetValue("PushSetting", "JSMSUrl", "https://api.sms.jpush.cn").TrimEnd('/') + "/v1/messages";
            return JPushClient.Post(url, _auth, JsonConvert.SerializeObject(message));
        }
    }
}
