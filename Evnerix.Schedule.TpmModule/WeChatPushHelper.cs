/*
 * Sends WeChat template messages through the WeChat HTTP API, holding one access token in static
 * state for the whole process. The static constructor fetches the token once and, if an expiry
 * came back, starts a timer whose handler getToken fetches it again. sendMsg fetches a token
 * itself only when the stored one is empty, then posts a hand-built JSON body. All three token
 * fetches are the same GET request, and every method logs and swallows its exceptions, so callers
 * get no error signal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Timers;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Common.Configuration;

namespace Evnerix.Schedule.TpmModule
{
    static class WeChatPushHelper
    {
        /// <summary>
        /// Base address comes from the PushSetting section, with the public API host as default;
        /// every URL below is built on it.
        /// </summary>
        private static string WeChatUrl = ConfigManager.GetValue("PushSetting", "WeChatUrl", "https://api.weixin.qq.com");//微信接口地址
        private static string APPID = "YOUR_WECHAT_APP_ID"; //测试公众平台号
        private static string SECRET = "YOUR_WECHAT_APP_SECRET"; //测试公众平台秘钥
        /// <summary>
        /// Shared token, written by the static constructor, by the timer thread and by sendMsg, and
        /// read by sendMsg to build the send URL; an empty value makes sendMsg fetch a new one.
        /// </summary>
        private static string wxtokenssf;//微信tokenssf
        /// <summary>
        /// Token lifetime in seconds as last reported; only the value seen in the static
        /// constructor decides the timer interval.
        /// </summary>
        private static int expiresIn;
        /// <summary>
        /// Template ids are public and writable, so a change made by any caller applies to every
        /// later send that reads them.
        /// </summary>
        public static string temleteIdMdp = "mdpOK5hrFh_36XoSap06IAeDBsykrBhRo3bhV7T_Woo";//全报警
        
        public static string temleteIdS11 = "S11lGmOqHcv3ogeT1L7AG5x_20q4WenIF7gH_AYppH4";//警报开始
        public static string temleteIdYjf = "YjfMKxQalx8Xo0dSmqqyEVbByNmZQcPyb-XAuHiom6I";//警报灭失
        public static string temleteIdMls = "mls0Xe_xjvNuxGej7Whx2R0YG2oeJKZjd94-4DjQq2w";//阈值触发
        public static string temleteIdJuj = "JuJS3382VRHf_cS_DyeHs9OsQZqva5FrVNkTmS3R_-Q";//阈值解除
        public static string temleteIdTbx = "tbxISjWSYVtjzmCwAIy3E4moUtXh3tze6xRbaWxLvLY";//灭失清理提醒
        public static string temleteIdOiw = "oiWp1XKsqAbCLma-KvIhYfdFC1nk8MLNnfRcTS7yho0";//系统触发
        public static string temleteIdHdj = "Hdjldcro7HDHsIZaYaK733z05r-XvLXME46TmmvDoIM";//系统解除
        public static string temleteIdZkg = "ZKG3kFsncwcJyc3xeDz5qGpfCtH__D45nM7z0XDAhdc";//预警恢复提示
        /// <summary>
        /// Runs once, on first use of any static member, including reading a template id, so the
        /// first caller waits for a blocking token request.
        /// </summary>
        static WeChatPushHelper()
        {
            try
            {
                string urlToken = WeChatUrl + "/cgi-bin/token?grant_type=client_credential&appid=" + APPID + "&secret=" + SECRET + "";
                HttpWebRequest wbRequestToken = (HttpWebRequest)WebRequest.Create(urlToken);
                wbRequestToken.Method = "GET";
                wbRequestToken.ContentType = "application/json;charset=UTF-8";
                HttpWebResponse wbResponseToken = (HttpWebResponse)wbRequestToken.GetResponse();
                Stream responseStreamToken = wbResponseToken.GetResponseStream();
                StreamReader sReaderToken = new StreamReader(responseStreamToken, Encoding.UTF8);
                string jsonResultToken = sReaderToken.ReadToEnd();
                sReaderToken.Close();
                responseStreamToken.Close();
                JObject jsonToken = (JObject)JsonConvert.DeserializeObject(jsonResultToken);
                // A reply without access_token leaves an empty token, which makes sendMsg fetch
                // again; a missing expires_in leaves 0, and then no timer is started.
                wxtokenssf = jsonToken["access_token"] != null ? jsonToken["access_token"].ToString() : "";
                // int.Parse throws on a non-numeric value; the catch then logs, but wxtokenssf has
                // already been set by then.
                expiresIn = jsonToken["expires_in"] != null ? int.Parse(jsonToken["expires_in"].ToString()) : 0;
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("----------get wxtoken failed:" + ex.Message + "-----------");
            }

            // Refresh is set 15 minutes before expiry: with expires_in of 7200, the interval is
            // 7,200,000 - 900,000 = 6,300,000 ms, about 105 minutes.
            if (expiresIn > 0)
            {
                System.Timers.Timer aTimer = new System.Timers.Timer();
                aTimer.Enabled = true;
                aTimer.Interval = expiresIn * 1000 - 15 * 60 * 1000;//设定执行间隔时间
                aTimer.Start();
                aTimer.Elapsed += getToken;//定时任务
            }
        }

        /// <summary>
        /// Timer handler, raised on a thread-pool thread; it repeats the constructor's GET and
        /// overwrites the token and expiry, but the timer keeps the interval it was given at start.
        /// </summary>
        private static void getToken(object source, ElapsedEventArgs e)
        {
            try
            {
                string urlToken = WeChatUrl + "/cgi-bin/token?grant_type=client_credential&appid=" + APPID + "&secret=" + SECRET + "";
                HttpWebRequest wbRequestToken = (HttpWebRequest)WebRequest.Create(urlToken);
                wbRequestToken.Method = "GET";
                wbRequestToken.ContentType = "application/json;charset=UTF-8";
                HttpWebResponse wbResponseToken = (HttpWebResponse)wbRequestToken.GetResponse();
                Stream responseStreamToken = wbResponseToken.GetResponseStream();
                StreamReader sReaderToken = new StreamReader(responseStreamToken, Encoding.UTF8);
                string jsonResultToken = sReaderToken.ReadToEnd();
                sReaderToken.Close();
                responseStreamToken.Close();
                JObject jsonToken = (JObject)JsonConvert.DeserializeObject(jsonResultToken);
                wxtokenssf = jsonToken["access_token"] != null ? jsonToken["access_token"].ToString() : "";
                expiresIn = jsonToken["expires_in"] != null ? int.Parse(jsonToken["expires_in"].ToString()) : 0;

            }
            catch (Exception ex)
            {
                // A request that fails before the token is assigned leaves the previous token in
                // place until the next tick.
                Logger.WriteLineError("----------update wxtoken failed: " + ex.Message + "-----------");
            }
        }

        public static void testttt()
        {
            Console.WriteLine("I am in testttt!");
        }

        public static void sendMsg(string openId, string templeteId, MessageBean msgPrm)
        {
            try
            {
                // Fetches a token only when none is stored; expiresIn is not touched here, so this
                // path never starts or changes the timer.
                if (string.IsNullOrEmpty(wxtokenssf))
                {
                    string urlToken = WeChatUrl + "/cgi-bin/token?grant_type=client_credential&appid=" + APPID + "&secret=" + SECRET + "";
                    HttpWebRequest wbRequestToken = (HttpWebRequest)WebRequest.Create(urlToken);
                    wbRequestToken.Method = "GET";
                    wbRequestToken.ContentType = "application/json;charset=UTF-8";
                    HttpWebResponse wbResponseToken = (HttpWebResponse)wbRequestToken.GetResponse();
                    Stream responseStreamToken = wbResponseToken.GetResponseStream();
                    StreamReader sReaderToken = new StreamReader(responseStreamToken, Encoding.UTF8);
                    string jsonResultToken = sReaderToken.ReadToEnd();
                    sReaderToken.Close();
                    responseStreamToken.Close();
                    JObject jsonToken = (JObject)JsonConvert.DeserializeObject(jsonResultToken);
                    wxtokenssf = jsonToken["access_token"] != null ? jsonToken["access_token"].ToString() : "";
                }

                // The stored token goes into the query string of the send URL as it is.
                string url = WeChatUrl + "/cgi-bin/message/template/send?access_token=" + wxtokenssf;

                HttpWebRequest wbRequest = (HttpWebRequest)WebRequest.Create(url);
                wbRequest.Method = "POST";
                wbRequest.ContentType = "application/json";

                StringBuilder sb = new StringBuilder();
                sb.Append("{");
                // The message texts are escaped for JSON; the ids and colours go in as they are.
                sb.Append("\"touser\":\"" + openId + "\",");
                sb.Append("\"template_id\":\"" + templeteId + "\",");
                sb.Append("\"data\":{");
                sb.Append("\"first\":{");
                // firstPrm and remarkPrm must be non-null; a null there throws, the catch logs it,
                // and nothing is sent.
                sb.Append("\"value\":\"" + HttpUtility.JavaScriptStringEncode(msgPrm.firstPrm.value) + "\"");
                if (!string.IsNullOrEmpty(msgPrm.firstPrm.color))
                {
                    sb.Append(",\"color\":\"" + msgPrm.firstPrm.color + "\"");
                }
                sb.Append("},");

                // Keywords are numbered from 1 in list order, so a list of two yields keyword1 and
                // keyword2. Each keyword ends with a comma, and the JSON stays valid because
                // remark is always written after them; a null or empty list writes no keywords.
                List<ContBean> listKeywords = msgPrm.keywordsPrm;
                if (listKeywords != null && listKeywords.Count > 0)
                {
                    for (int i = 0; i < listKeywords.Count; i++)
                    {
                        sb.Append("\"keyword" + (i + 1).ToString() + "\":{");
                        sb.Append("\"value\":\"" + HttpUtility.JavaScriptStringEncode(listKeywords[i].value) + "\"");
                        if (!string.IsNullOrEmpty(listKeywords[i].color))
                        {
                            sb.Append(",\"color\":\"" + listKeywords[i].color + "\"");
                        }
                        sb.Append("},");
                    }
                }

                sb.Append("\"remark\":{");
                sb.Append("\"value\":\"" + HttpUtility.JavaScriptStringEncode(msgPrm.remarkPrm.value) + "\"");
                if (!string.IsNullOrEmpty(msgPrm.remarkPrm.color))
                {
                    sb.Append(",\"color\":\"" + msgPrm.remarkPrm.color + "\"");
                }
                // Closes remark, then data, then the outer object.
                sb.Append("}}}");

                // The body is written before GetResponse is called; a non-success HTTP status
                // makes GetResponse throw a WebException, which the catch logs.
                using (var streamWriter = new StreamWriter(wbRequest.GetRequestStream()))
                {
                    streamWriter.Write(sb.ToString());
                    streamWriter.Close();
                }

                HttpWebResponse wbResponse = (HttpWebResponse)wbRequest.GetResponse();
                Stream responseStream = wbResponse.GetResponseStream();
                StreamReader sReader = new StreamReader(responseStream, Encoding.UTF8);
                string resStr = sReader.ReadToEnd();
                sReader.Close();
                responseStream.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("----------push wechat message failed:" + ex.Message + "-----------");
            }
        }
    }
}
