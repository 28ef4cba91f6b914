/*
 * Stops an MVC action before it runs when model binding or validation has failed, and replies with
 * HTTP 200 and a body whose msg is a numeric error code.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Log;

namespace Evnerix.ApiCommon.Filters
{
    /// <summary>
    /// Model验证
    /// </summary>
    public class ModelValidateFilter : ActionFilterAttribute
    {
        /// <summary>
        /// OnAction
        /// </summary>
        /// <param name="context"></param>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (!context.ModelState.IsValid)
            {
                // Only the first error found across the ModelState entries is reported; any other errors
                // are dropped.
                var result = context.ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage).FirstOrDefault();
                if (!string.IsNullOrEmpty(result))
                {
                    // If the first error message is a RequestEnum name in any letter case, that
                    // member's number becomes msg; any other text falls back to the number of
                    // CommonEnum.ExceptionNormal.
                    Enum errorEnum = Enum.TryParse(result, true, out RequestEnum requestEnum) ? requestEnum : (Enum)CommonEnum.ExceptionNormal;
                    Logger.WriteLineError("OnActionExecuting:" + result);
                    var requestResult = new ObjectResult(new
                    {
                        @ret = 0,
                        @msg = (int)Convert.ChangeType(errorEnum, typeof(int)),
                        @data = (object)null
                    });
                    // Setting context.Result short-circuits the pipeline, so the action method
                    // itself is not invoked.
                    context.Result = requestResult;
                    context.HttpContext.Response.StatusCode = 200;
                }
            }
        }
    }
}
