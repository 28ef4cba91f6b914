/*
 * Sends an app notification to one user over either of two channels. For an online user it sends a
 * JPush notification to the user's registration id; for an offline user it sends a JPush template
 * SMS to the user's mobile, but only if SMS was enabled when the object was built. Both clients
 * use the app key and secret given to the constructor. Each send path turns any exception or
 * non-OK HTTP status into false, and PushMessage maps that outcome to a PushMessageResult.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Evnerix.Middlelayer.Common.AppMessagePush;
using Evnerix.Middlelayer.Common.AppMessagePush.Model;
using Evnerix.Middlelayer.Common.AppSMSSend;
using Evnerix.Middlelayer.Common.AppSMSSend.Model;
using Evnerix.Middlelayer.Share.Models;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// App消息推送：在线走极光推送，离线(开通短信时)走极光模板短信
    /// </summary>
    public class MessageJPushHelper
    {
        private readonly JPushClient _jpushClient;
        private readonly JSMSClient _jsmsClient;
        private readonly int _signId;
        private readonly bool _sendMessage;

        public MessageJPushHelper(string appkey, string appsecret, int signid, int issendSMS)
        {
            _jpushClient = new JPushClient(appkey, appsecret);
            _jsmsClient = new JSMSClient(appkey, appsecret);
            _signId = signid;
            // Only the value 1 turns SMS on; any other number makes every offline push return
            // SMSFail.
            _sendMessage = issendSMS == 1;
        }

        public PushMessageResult PushMessage(PushMessage message, bool isOnline, string toUserKey, string mobile, int templateId, Dictionary<string, string> paras)
        {
            if (isOnline)
            {
                if (string.IsNullOrWhiteSpace(toUserKey)) return PushMessageResult.UserNeverReceivedAppNotify;
                return ExecutePush(toUserKey, message) ? PushMessageResult.OnLineSuccess : PushMessageResult.OnLineFail;
            }
            // Offline checks run in this order: SMS enabled, then a mobile present, then a
            // template id and parameters. For example, SMS enabled with an empty mobile returns
            // GetMobileFail whatever the template is.
            if (!_sendMessage) return PushMessageResult.SMSFail;
            if (string.IsNullOrWhiteSpace(mobile)) return PushMessageResult.GetMobileFail;
            if (paras == null || templateId <= 0) return PushMessageResult.SMSFail;
            // A successful SMS also returns OnLineSuccess, so the result alone does not show which
            // channel was used.
            return ExecuteSendSMS(mobile, templateId, paras) ? PushMessageResult.OnLineSuccess : PushMessageResult.SMSFail;
        }

        private bool ExecutePush(string registerId, PushMessage message)
        {
            // The same extras dictionary goes to both the Android and iOS parts, so both platforms
            // receive the message id and type.
            var extras = new Dictionary<string, object> { { "msgid", message.id }, { "msgtype", message.type } };
            // Targets the single registration id on android and ios. The title is the alert and
            // the content is the body, iOS adds a badge of +1, and the options ask for production
            // APNs and a time to live of 60*60*24 = 86400 seconds, with SendNo set to the current
            // Unix second.
            var payload = new PushPayload
            {
                Platform = new List<string> { "android", "ios" },
                Audience = new Dictionary<string, List<string>> { { "registration_id", new List<string> { registerId } } },
                Notification = new Notification
                {
                    Alert = message.title,
                    Android = new Android { Alert = message.content, Title = message.title, BuilderId = 1, Extras = extras },
                    IOS = new IOS { Alert = new Dictionary<string, string> { { "title", message.title }, { "body", message.content } }, Sound = "sound.caf", Badge = "+1", Extras = extras }
                },
                Options = new Options { IsApnsProduction = true, SendNo = UnixTimeHelper.GetNow(), TimeToLive = 60 * 60 * 24 }
            };
            try
            {
                // Only HTTP 200 counts as sent.
                return _jpushClient.SendPush(payload).StatusCode == HttpStatusCode.OK;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool ExecuteSendSMS(string mobile, int templateId, Dictionary<string, string> paras)
        {
            try
            {
                // SignId is the one given to the constructor; paras fill the template's
                // parameters.
                var message = new TemplateMessage { SignId = _signId, Mobile = mobile, TemplateId = templateId, Type = 2, TemplateParameters = paras };
                return _jsmsClient.SendTemplateMessage(message).StatusCode == HttpStatusCode.OK;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
