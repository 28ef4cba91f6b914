namespace Evnerix.ApiCommon.Result
{
    #region  updated

    /// <summary>
    /// Update请求结果类
    /// </summary>
    public class InformationResult : OtherObjectResult
    {
        /// <summary>
        /// 是否成功的值
        /// </summary>
        public int ret { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="result"></param>
        public InformationResult(int result)
        {
            // Carries only the status code, with no message or data.
            this.ret = result;
        }
    }

    #endregion
}
