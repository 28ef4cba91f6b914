using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Evnerix.ApiCommon.Result;
using System.Linq;

namespace Evnerix.ApiCommon.Filters
{
    /// <summary>
    /// 结果输出：Result下的ActionResult(分页、App原始数据、Others)本身不写响应，此处把它们写为JSON；
    /// 带NoResultFilter或NoFilter的Action不处理。
    /// </summary>
    public class ResultFilter : IResultFilter
    {
        public void OnResultExecuting(ResultExecutingContext context)
        {
            if (context.ActionDescriptor.EndpointMetadata.Any(m => m is NoResultFilter || m is NoFilter))
            {
                return;
            }
            if (context.Result is CommonObjectResult common)
            {
                context.Result = new ObjectResult(common.Value);
            }
            else if (context.Result?.GetType().Namespace == typeof(CommonObjectResult).Namespace)
            {
                context.Result = new ObjectResult(context.Result);
            }
        }

        public void OnResultExecuted(ResultExecutedContext context)
        {
        }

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
        public class ClientObject
        {
            public ClientObject(int ret, int msg, string data)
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
