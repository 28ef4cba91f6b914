/*
 * Response envelopes sharing a result code and message. Result starts at 1, so a new response
 * reads as success until set to 0. Subclasses add untyped or typed Data.
 */
namespace Evnerix.CommonUtil
{
    public class ResponseBase
    {
        /// <summary>
        /// 0:fail,1:success
        /// </summary>
        public int Result { get; set; } = 1;
        public string Msg { get; set; }

    }
    //非泛型
    public class ResponseMsg : ResponseBase
    {
        public object Data { get; set; }
    }
    //泛型
    public class GenericResponseMsg<T> : ResponseBase
    {
        public T Data { get; set; }
    }

}
