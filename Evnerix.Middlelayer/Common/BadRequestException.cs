/*
 * Business exception carrying an enum code, not a message; a non-null parameter is also stored as
 * the string SerializerToJsonString returns, while a null one leaves RequestParameter null.
 * Exception.Message stays at its default.
 */
using Evnerix.Middlelayer.Common.Helpers;
using System;

namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 业务异常
    /// </summary>
    public class BadRequestException : Exception
    {
        /// <summary>
        /// </summary>
        /// <param name="exceptionEnum">业务自定义异常枚举</param>
        public BadRequestException(Enum exceptionEnum, object parameter = null)
        {
            ExceptionEnum = exceptionEnum;
            if (parameter != null)
                RequestParameter = parameter.SerializerToJsonString();
        }
        /// <summary>
        /// 请求参数
        /// </summary>
        public string RequestParameter { get; private set; }

        /// <summary>
        /// 异常枚举
        /// </summary>
        public Enum ExceptionEnum { get; private set; }
    }
}
