using System;

namespace Evnerix.Middlelayer.Repository.Response
{
    /// <summary>
    /// Common reply envelope: a status code, a message and any payload.
    /// </summary>
    public class ResponseBase
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }        
        /// <summary>
        /// 响应数据
        /// </summary>
        public Object Data { get; set; }
    }
}
