using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;

namespace Evnerix.ApiCommon.Filters
{
    /// <summary>
    /// 不过滤任何Filter
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false)]
    public class NoFilter : ActionFilterAttribute
    {

    }

    /// <summary>
    /// 不进行Token验证
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false)]
    public class NoTokenValidateFilter : ActionFilterAttribute
    {

    }

    /// <summary>
    ///  不对结果进行格式化
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false)]
    public class NoResultFilter : ActionFilterAttribute
    {

    }
}
