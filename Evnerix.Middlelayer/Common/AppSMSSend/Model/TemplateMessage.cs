/*
 * Holds one template SMS request; Json.NET writes each property under its JsonProperty name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Evnerix.Middlelayer.Common.AppSMSSend.Model
{
    /// <summary>
    /// 模板短信(JSMS v1 messages 的请求体)
    /// </summary>
    public class TemplateMessage
    {
        [JsonProperty("sign_id")]
        public int SignId { get; set; }
        [JsonProperty("mobile")]
        public string Mobile { get; set; }
        [JsonProperty("temp_id")]
        public int TemplateId { get; set; }
        [JsonProperty("type")]
        public int Type { get; set; }
        /// <summary>
        /// Keys are the template's parameter names; a null dictionary is written as null.
        /// </summary>
        [JsonProperty("temp_para")]
        public Dictionary<string, string> TemplateParameters { get; set; }
    }
}
