/*
 * Models the push request body as nested classes whose JsonProperty names give the JSON keys, plus
 * HttpResponse, the status and body that JPushClient.Post returns for both push and SMS calls.
 */
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Common.AppMessagePush.Model
{
    /// <summary>
    /// 推送内容(JPush v3 push 的请求体)
    /// </summary>
    public class PushPayload
    {
        /// <summary>
        /// Typed as object so either a plain string or a list of platforms can be serialized; the
        /// same holds for Audience.
        /// </summary>
        [JsonProperty("platform")]
        public object Platform { get; set; }
        [JsonProperty("audience")]
        public object Audience { get; set; }
        [JsonProperty("notification")]
        public Notification Notification { get; set; }
        [JsonProperty("options")]
        public Options Options { get; set; }
    }

    public class Notification
    {
        [JsonProperty("alert")]
        public string Alert { get; set; }
        /// <summary>
        /// Ignore drops a null android or ios block from the JSON; the other properties have no
        /// such setting, so a null Alert or Extras is sent as null.
        /// </summary>
        [JsonProperty("android", NullValueHandling = NullValueHandling.Ignore)]
        public Android Android { get; set; }
        [JsonProperty("ios", NullValueHandling = NullValueHandling.Ignore)]
        public IOS IOS { get; set; }
    }

    public class Android
    {
        [JsonProperty("alert")]
        public string Alert { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("builder_id")]
        public int BuilderId { get; set; }
        [JsonProperty("extras")]
        public Dictionary<string, object> Extras { get; set; }
    }

    public class IOS
    {
        /// <summary>
        /// 字符串或 {title, body}
        /// </summary>
        [JsonProperty("alert")]
        public object Alert { get; set; }
        [JsonProperty("sound")]
        public string Sound { get; set; }
        [JsonProperty("badge")]
        public string Badge { get; set; }
        [JsonProperty("extras")]
        public Dictionary<string, object> Extras { get; set; }
    }

    public class Options
    {
        /// <summary>
        /// Value-type options are always written, so unset ones go out as false and 0.
        /// </summary>
        [JsonProperty("apns_production")]
        public bool IsApnsProduction { get; set; }
        [JsonProperty("sendno")]
        public int SendNo { get; set; }
        [JsonProperty("time_to_live")]
        public int TimeToLive { get; set; }
    }

    /// <summary>
    /// 推送/短信接口的应答：状态码与应答正文
    /// </summary>
    public class HttpResponse
    {
        public HttpStatusCode StatusCode { get; set; }
        public string Content { get; set; }
    }
}
