/*
 * Turns an exception thrown by an MVC action into a result object, so the client gets a structured
 * body. OnException tests the exception type in a fixed order, and the first match picks the body
 * shape. The four known types answer with HTTP 200 and anything else with 500. Only that fallback
 * case calls WriteLog, which adds route and query details before handing the text to Logger.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Evnerix.ApiCommon.Exceptions;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Log;
using System;

namespace Evnerix.ApiCommon.Filters
{
    /// <summary>
    /// Exception从此处切入
    /// Demo:
    /// services.AddMvc(options => options.Filters.Add(new ApiExceptionFilter()));
    /// </summary>
    public class ApiExceptionFilter : IExceptionFilter
    {
        /// <summary>
        /// API Exception
        /// </summary>
        /// <param name="context"></param>
        public void OnException(ExceptionContext context)
        {
            if (context.Exception as BadRequestException != null)
            {
                context.HttpContext.Response.StatusCode = 200;
                // The second argument is the exception's ExceptionEnum converted to its numeric
                // value, so the client receives a number rather than the enum name.
                context.Result = new ObjectResult(
                                    new ResultFilter.ResultObject(
                                        0,
                                        (int)Convert.ChangeType((context.Exception as BadRequestException).ExceptionEnum, typeof(int)),
                                        context.Exception.Message)
                                    );
            }
            else if (context.Exception as ServerException != null)
            {
                context.HttpContext.Response.StatusCode = 200;
                context.Result = new ObjectResult(
                    new ResultFilter.ClientObject(
                        0,
                        (context.Exception as ServerException).msg,
                        context.Exception.Message)
                    );
            }
            else if (context.Exception as ClientException != null)
            {
                context.HttpContext.Response.StatusCode = 200;
                context.Result = new ObjectResult(
                    new ResultFilter.ClientDeviceObject(
                        0,
                        (context.Exception as ClientException).msg,
                        "")
                    );
            }
            else if (context.Exception as CommonException != null)
            {
                context.HttpContext.Response.StatusCode = 200;
                context.Result = new ObjectResult(new ResultFilter.ResultObject(
                    0,
                    0,
                    (context.Exception as CommonException).msg)
                    );
            }
            else
            {
                // Unrecognised exceptions are the only case given status 500, and the only case
                // logged; the body uses CommonEnum.ExceptionNormal as its code.
                context.HttpContext.Response.StatusCode = 500;
                context.Result = new ObjectResult(new ResultFilter.ResultObject(
                    0,
                    (int)CommonEnum.ExceptionNormal,
                    context.Exception.Message)
                    );
                // The log text joins Message, StackTrace and InnerException.ToString() with no
                // separator; a null InnerException adds nothing, because ?. yields null and a null
                // string concatenates as empty.
                WriteLog(context.RouteData, context, context.Exception.Message + context.Exception.StackTrace + context.Exception.InnerException?.ToString());
            }
            // Every branch reaches this line, and marking the exception handled makes MVC send
            // context.Result instead of letting the exception travel on up the pipeline.
            context.ExceptionHandled = true;

        }
        private void WriteLog(RouteData routeData, ExceptionContext context, string msg)
        {
            var controllerName = routeData.Values["controller"];
            var actionName = routeData.Values["action"];
            string parameter = string.Empty;
            var method = context.HttpContext.Request.Method;
            switch (method)
            {
                case "GET":
                    // Only GET requests record parameters, taken as the raw query string including
                    // its leading '?': for GET /x?id=5 the parameter is "?id=5". POST and all
                    // other methods log an empty parameter.
                    if (context.HttpContext.Request.QueryString.HasValue)
                    {
                        parameter = context.HttpContext.Request.QueryString.Value;
                    }
                    break;
                case "POST":
                    break;
                default:
                    break;
            }
            var log = string.Format("controller: {0}, action: {1}, parameter: {2}, message: {3}", controllerName, actionName, parameter, msg);
            Logger.WriteLineError(log);
        }
    }
}
