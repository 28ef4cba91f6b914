using Microsoft.AspNetCore.Mvc;

namespace Evnerix.ApiCommon.Result
{
    /// <summary>
    /// App原始数据相应数据对象类
    /// </summary>
    public class CommonObjectResult : ActionResult
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="value"></param>
        public CommonObjectResult(object value)
        {
            // The value is stored as passed; null is accepted.
            this.Value = value;
        }

        /// <summary>
        /// 值类型
        /// </summary>
        public object Value { get; set; }
    }
}
