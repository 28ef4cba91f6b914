/*
 * Static lookups for message template ids: one translates an SMS template id through a fixed
 * table, the other returns a WeChat template id held by WeChatPushHelper. Reading that id touches
 * WeChatPushHelper, so the first call runs its static constructor and the blocking token request
 * inside it.
 */
namespace Evnerix.Schedule.TpmModule
{
    #region 消息模板

    /// <summary>
    /// 模板编号：自定义类型模板
    /// </summary>
    static class TemplateHelper
    {
        /// <summary>
        /// 获取英文模板id
        /// </summary>
        /// <param name="SmsTempleteId"></param>
        /// <returns></returns>
        public static int GetSmsEnTemplateId(int SmsTempleteId)
        {

            // Starts at 0, so any id not in the table, and 0 itself, returns 0; SendSMSMessage in
            // MessagePushHelper rejects ids of 0 or less, so an unmapped result passed there fails
            // before any request.
            int smsENTempleteId = 0;
            // Example: 165914 gives 165929, 166010 gives 166009, 172998 maps to itself, and an
            // unlisted id such as 123 gives 0.
            switch (SmsTempleteId)
            {
                case 165914:
                    smsENTempleteId = 165929;
                    break;
                case 166010:
                    smsENTempleteId = 166009;
                    break;
                case 165916:
                    smsENTempleteId = 165954;
                    break;
                case 165970:
                    smsENTempleteId = 165969;
                    break;
                case 165919:
                    smsENTempleteId = 165957;
                    break;
                case 165922:
                    smsENTempleteId = 166006;
                    break;
                case 165920:
                    smsENTempleteId = 165959;
                    break;
                case 165921:
                    smsENTempleteId = 165958;
                    break;
                case 165917:
                    smsENTempleteId = 166011;
                    break;
                case 165924:
                    smsENTempleteId = 166004;
                    break;
                case 165925:
                    smsENTempleteId = 165963;
                    break;
                case 165926:
                    smsENTempleteId = 166005;
                    break;
                case 0:
                    smsENTempleteId = 0;
                    break;
                case 172998:
                    smsENTempleteId = 172998;
                    break;
            }

            return smsENTempleteId;
        }
        /// <summary>
        /// 获取微信当前发送的模板id
        /// </summary>
        /// <param name="isTranslate"></param>
        /// <returns></returns>
        public static string GetWxTempleteId(bool isTranslate)
        {
            // Either value of isTranslate returns temleteIdMdp.
            if (isTranslate)
            {
                return WeChatPushHelper.temleteIdMdp;

            }
            else
            {
                return WeChatPushHelper.temleteIdMdp;
            }
        }
    }
    #endregion
}
