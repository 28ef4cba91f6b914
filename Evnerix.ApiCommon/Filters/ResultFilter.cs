/*
 * Rewrites the action result before it runs, so that the result types of Result/ go out as plain
 * ObjectResult bodies. When any filter of type NoResultFilter or NoFilter is present, the result
 * is left as it is. A CommonObjectResult sends only its Value, and an OtherObjectResult is sent as
 * the whole object. The three paged kinds are wrapped in a ResultObject with ret 1 and msg 0, so
 * the paged payload sits under data. Results of any other type pass through unchanged. Of the
 * three nested response shapes, only ResultObject is built in this filter.
 */
using Evnerix.ApiCommon.Result;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Linq;

namespace Evnerix.ApiCommon.Filters
{
    /// <summary>
    /// 返回给前端的结果对象: writes the result types of Result/ as JSON, except for actions or
    /// controllers marked NoResultFilter or NoFilter.
    /// </summary>
    public class ResultFilter : IResultFilter
    {
        public void OnResultExecuting(ResultExecutingContext context)
        {
            if (context.Filters.Any(f => f is NoResultFilter || f is NoFilter))
            {
                return;
            }
            var result = context.Result;
            if (result is CommonObjectResult common)
            {
                context.Result = new ObjectResult(common.Value);
            }
            else if (result is OtherObjectResult)
            {
                context.Result = new ObjectResult(result);
            }
            else if (result is PagedObjectResult || result is PagedLongTotalObjectResult
                || result.GetType().IsGenericType && result.GetType().GetGenericTypeDefinition() == typeof(AppPagedEntityResult<>))
            {
                // AppPagedEntityResult<T> is matched through its open generic definition, because
                // an is-test cannot name an unbound generic; for example,
                // AppPagedEntityResult<Material> takes this branch.
                context.Result = new ObjectResult(new ResultObject(1, 0, result));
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
            public ResultObject(int ret, int msg, object data)
            {
                this.ret = ret;
                this.msg = msg;
                this.data = data;
            }

            public int ret { get; set; }
            public int msg { get; set; }
            public object data { get; set; }
        }

        /// <summary>
        /// 服务端异常的返回信息
        /// </summary>
        public class ClientObject : ResultObject
        {
            /// <summary>
            /// ClientObject narrows data to a string, while the base keeps it as object.
            /// </summary>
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
