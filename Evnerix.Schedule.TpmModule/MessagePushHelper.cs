/*
 * Delivers one message to one user, either as a JPush app notification or, when the user is
 * offline, as a JSMS template SMS, and maps the outcome to a PushMessageResult. PushMessage picks
 * the channel, and PushOnLineMessage and SendSMSMessage check their inputs. The private Execute
 * methods then build the request, call the client and turn a non-OK status or a caught exception
 * into a logged false. The sign id and the SMS switch are fixed at construction and shared by
 * every send on the instance.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.AppMessagePush;
using Evnerix.Middlelayer.Common.AppMessagePush.Model;
using Evnerix.Middlelayer.Common.AppSMSSend;
using Evnerix.Middlelayer.Common.AppSMSSend.Model;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Repository.Entities;

namespace Evnerix.Schedule.TpmModule
{
    /// <summary>
    /// 消息推送助手
    /// </summary>
    public class MessagePushHelper : IDisposable
    {
        /// <summary>
        /// Sign id placed on every SMS template message this instance sends.
        /// </summary>
        private readonly int _signId;
        /// <summary>
        /// Each instance holds its own clients: constructing or disposing an instance does not
        /// affect the clients that other instances use.
        /// </summary>
        private JPushClient _jpushClient;
        private JSMSClient _jsmsClient;
        /// <summary>
        /// SMS switch; when it is false, offline recipients get SMSFail without any SMS request
        /// being made.
        /// </summary>
        private readonly bool _sendMessage = false;

        /// <summary>
        /// Both clients are built from the same key and secret; only an issendSMS of exactly 1
        /// turns SMS sending on, so 0, 2 or -1 all leave it off.
        /// </summary>
        public MessagePushHelper(string appkey, string appsecret, int signid, int issendSMS)
        {
            _jpushClient = new JPushClient(appkey, appsecret);
            _jsmsClient = new JSMSClient(appkey, appsecret);
            _signId = signid;
            _sendMessage = issendSMS == 1;
        }

        /// <summary>
        /// 推送消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="isOnline"></param>
        /// <param name="toUserKey"></param>
        /// <param name="mobile"></param>
        /// <param name="templateId"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public PushMessageResult PushMessage(evnerix_app_project_message message, bool isOnline, string toUserKey,
            string mobile, int templateId, Dictionary<string, string> paras)
        {
            // Online users go only through the app push channel; a failed push returns OnLineFail
            // with no fallback to SMS.
            if (isOnline)
            {
                //无设备标识无法推送消息
                if (string.IsNullOrWhiteSpace(toUserKey)) return PushMessageResult.UserNeverReceivedAppNotify;
                if (PushOnLineMessage(toUserKey, message.title, message.content, message))
                {
                    return PushMessageResult.OnLineSuccess;
                }
                return PushMessageResult.OnLineFail;
            }
            // Offline checks run in this order: SMS switch, then mobile, then the send itself, so
            // a disabled switch reports SMSFail even when the mobile is empty.
            if (!_sendMessage)
            {
                return PushMessageResult.SMSFail;
            }
            if (string.IsNullOrWhiteSpace(mobile))
            {
                return PushMessageResult.GetMobileFail;
            }
            // Template id and parameters are checked inside SendSMSMessage, and a rejection there
            // also comes back as SMSFail.
            if (SendSMSMessage(mobile, templateId, paras))
            {
                return PushMessageResult.OnLineSuccess;
            }
            return PushMessageResult.SMSFail;
        }

        /// <summary>
        /// 推送在线消息
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool PushOnLineMessage(string appKey, string title, string content, evnerix_app_project_message message)
        {
            // appKey is used as the JPush registration id of the target device.
            return ExecutePush(appKey, title, content, message);
        }

        /// <summary>
        /// 发送短信消息
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="templateId"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public bool SendSMSMessage(string mobile, int templateId, Dictionary<string, string> paras)
        {
            // Null parameters or a template id of zero or less are rejected with a warning before
            // any request is made, and they count as a failed send.
            if (paras == null)
            {
                Logger.WriteLineWarn("paras is null.");
                return false;
            }
            if (templateId <= 0)
            {
                Logger.WriteLineWarn("get sms massage template failed.");
                return false;
            }
            return ExecuteSendSMS(mobile, templateId, paras);
        }

        /// <summary>
        /// 执行推送消息
        /// </summary>
        /// <param name="registerId"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool ExecutePush(string registerId, string title, string content, evnerix_app_project_message message)
        {
            // Targets a single device by its registration id.
            var audience = new Dictionary<string, List<string>>()
            {
                {"registration_id", new List<string> {registerId}}
            };
            // Android and iOS get the same title and content, and both carry message.id and
            // message.type under msgid and msgtype. iOS raises the badge by one, and the time to
            // live is 60*60*24 = 86400 seconds. The payload is built outside the try, so a null
            // message throws to the caller instead of returning false.
            var paypload = new PushPayload
            {
                Platform = new List<string>() {"android", "ios"},
                Audience = audience,
                Notification = new Notification
                {
                    Alert = title,
                    Android = new Android
                    {
                        Alert = content,
                        Title = title,
                        BuilderId = 1,
                        Extras = new Dictionary<string, object>() { { "msgid", message.id }, { "msgtype", message.type } }
                    },
                    IOS = new IOS
                    {
                        Alert = new Dictionary<string, string>(){{"title",title},{"body",content}},
                        Sound = "sound.caf",
                        Badge = "+1",
                        Extras = new Dictionary<string, object>() { { "msgid", message.id }, { "msgtype", message.type } }
                    },
                },
                Options = new Options
                {
                    IsApnsProduction = true,
                    SendNo = UnixTimeHelper.GetNow(),
                    TimeToLive = 60 * 60 * 24
                }
            };
            try
            {
                // Only HTTP 200 counts as success; any other status logs the response body, and
                // exceptions from the client are logged too, both ending in false.
                var response = _jpushClient.SendPush(paypload);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                Logger.WriteLineError("ExecutePush to " + registerId + " failed, message:" + response.Content);
            }
            catch (Exception e)
            {
                Logger.WriteLineError("ExecutePush to " + registerId + " failed, error:" + e);
            }
            return false;
        }

        private bool ExecuteSendSMS(string mobile, int templateId, Dictionary<string, string> paras)
        {
            try
            {
                // Type is fixed at 2 and the parameters go through unchanged; building the message
                // is inside the try, so a failure there is also logged and returns false.
                var templateMessage = new TemplateMessage
                {
                    SignId = _signId,
                    Mobile = mobile,
                    TemplateId = templateId,
                    Type = 2,
                    TemplateParameters = paras
                };
                var message = _jsmsClient.SendTemplateMessage(templateMessage);
                // Same rule as the push path: only HTTP 200 is success.
                if (message.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                Logger.WriteLineError("ExecutePush to " + mobile + " failed, message:" + message.Content);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError("ExecutePush to " + mobile + " failed, error:" + ex);
            }
            return false;
        }

        /// <summary>
        /// Sets this instance's clients to null, so this instance then throws if it sends again,
        /// and that error is caught and logged as a send failure.
        /// </summary>
        public void Dispose()
        {
            _jpushClient = null;
            _jsmsClient = null;
        }
    }
}
