using Microsoft.AspNetCore.Mvc;

namespace Evnerix.ApiCommon.Result
{
    #region Others Object
    /// <summary>
    /// Others请求结果类
    /// </summary>
    public abstract class OtherObjectResult : ActionResult
    {
    }

    /// <summary>
    /// Emial请求结果类
    /// </summary>
    public class SendAlarmResult : OtherObjectResult
    {
        /// <summary>
        /// 返回结构值
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// SendAlarmResult的构造器
        /// </summary>
        /// <param name="result">返回结构值</param>
        public SendAlarmResult(string result)
        {
            // The result text is stored unchanged, null included.
            this.Result = result;
        }
    }
    #endregion
}
