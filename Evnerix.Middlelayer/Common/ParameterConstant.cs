namespace Evnerix.Middlelayer.Common
{
    /// <summary>
    /// 参数编号
    /// </summary>
    public class ParameterConstant
    {
        /// <summary>
        /// 参数名称 - Host
        /// </summary>
        public const string Host = "Host";

        /// <summary>
        /// 参数名称 - Token
        /// </summary>
        public const string Token = "Token";

        /// <summary>
        /// 参数名称 - 来源
        /// </summary>
        public const string Referer = "Referer";

        /// <summary>
        /// 参数名称 - 时间戳
        /// </summary>
        public const string TimeStamp = "TimeStamp";

        /// <summary>
        /// 参数名称 - 流水号
        /// </summary>
        public const string Nonce = "Nonce";

        /// <summary>
        /// 参数名称 - 签名
        /// </summary>
        public const string Sign = "Sign";

        /// <summary>
        /// 时间格式化 - yyyy-MM-dd HH:mm:ss
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 日期格式化 - yyyy-MM-dd
        /// </summary>
        public const string DateFormat = "yyyy-MM-dd";

        /// <summary>
        /// 起始时间格式化 - " 0:00:00"
        /// </summary>
        public const string TimeFromZero = " 0:00:00";

        /// <summary>
        /// 结束时间格式化 - " 23:59:59"
        /// </summary>
        public const string TimeToEnd = " 23:59:59";

        /// <summary>
        /// 起始时间格式化 - "yyyy-MM-dd 0:00:00"
        /// </summary>
        public const string DateFromZero = "yyyy-MM-dd 0:00:00";
        /// <summary>
        /// 结束时间格式化 - "yyyy-MM-dd 23:59:59"
        /// </summary>
        public const string DateToEnd = "yyyy-MM-dd 23:59:59";

        /// <summary>
        /// 年月日时间格式化 - yyyy-MM
        /// </summary>
        public const string YearMonthFormat = "yyyy-MM";

        /// <summary>
        /// 月日时间格式化 - MM-dd
        /// </summary>
        public const string MonthDayFormay = "MM-dd";

        /// <summary>
        /// 时间格式化 - HH:mm:ss
        /// </summary>
        public const string TimeFormat = "HH:mm:ss";

        /// <summary>
        /// 每天工作时间 - yyyy-MM-dd 08:00:00
        /// </summary>
        public const string StartWork = "yyyy-MM-dd 08:00:00";

        /// <summary>
        /// 结束工作时间 - yyyy-MM-dd 20:00:00
        /// </summary>
        public const string EndWork = "yyyy-MM-dd 20:00:00";

        /// <summary>
        /// 每月月首 - yyyy-MM-01
        /// </summary>
        public const string MouthFirstDay = "yyyy-MM-01";

        /// <summary>
        /// 时间格式化 - "yyyy-MM-dd HH:mm"
        /// </summary>
        public const string YearMonthDayHourMinute = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// 时间格式化 - "yyyy-MM-dd HH:00:00"
        /// </summary>
        public const string YearMonthDayHour = "yyyy-MM-dd HH:00:00";

        /// <summary>
        /// 时间格式化 - "yyyyMMddHHmmssfff"
        /// </summary>
        public const string DateTimeMilliSecondFormat = "yyyyMMddHHmmssfff";
    }
}
