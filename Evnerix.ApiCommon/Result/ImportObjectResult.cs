using Microsoft.AspNetCore.Mvc;

namespace Evnerix.ApiCommon.Result
{
    #region Import
    /// <summary>
    /// Import请求结果类
    /// </summary>
    public class ImportObjectResult : OtherObjectResult
    {
        /// <summary>
        /// 是否成功的值
        /// </summary>
        public int ret { get; set; }

        /// <summary>
        /// 错误信息值
        /// </summary>
        public string msg { get; set; }

        /// <summary>
        /// ImportObjectResult的构造器
        /// </summary>
        /// <param name="result">行数关键信息请求结果</param>
        /// <param name="message">提示信息</param>
        public ImportObjectResult(int result, string message)
        {
            // Both values are stored unchanged; an empty or null message is accepted.
            this.ret = result;
            this.msg = message;
        }
    }

    #endregion
}
