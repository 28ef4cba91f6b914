namespace Evnerix.ApiCommon.Filters
{
    /// <summary>
    /// 返回给前端的结果对象
    /// </summary>
    public class ResultFilter
    {
        /// <summary>
        /// 返回信息：ret 0失败/1成功，msg为错误码，data为信息
        /// </summary>
        public class ResultObject
        {
            public ResultObject(int ret, int msg, string data)
            {
                this.ret = ret;
                this.msg = msg;
                this.data = data;
            }

            public int ret { get; set; }
            public int msg { get; set; }
            public string data { get; set; }
        }

        /// <summary>
        /// 服务端异常的返回信息
        /// </summary>
        public class ClientObject : ResultObject
        {
            public ClientObject(int ret, int msg, string data) : base(ret, msg, data)
            {
            }
        }

        /// <summary>
        /// 客户端(设备)异常的返回信息，msg为文字
        /// </summary>
        public class ClientDeviceObject
        {
            public ClientDeviceObject(int ret, string msg, string data)
            {
                this.ret = ret;
                this.msg = msg;
                this.data = data;
            }

            public int ret { get; set; }
            public string msg { get; set; }
            public string data { get; set; }
        }
    }
}
