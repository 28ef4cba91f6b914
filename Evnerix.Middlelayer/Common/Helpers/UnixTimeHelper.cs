/*
 * Converts between Unix seconds and DateTime values in the machine's local time zone, and turns
 * dates and clock times into second counts. Most methods are thin wrappers over
 * ConvertDataTimeLong (DateTime to seconds) or ConvertStringDateTime (seconds to local DateTime).
 * The int-returning methods cast the long result down.
 */
using System;

namespace Evnerix.Middlelayer.Common.Helpers
{
    /// <summary>
    /// Unix时间(秒)与本地时间的转换
    /// </summary>
    public static class UnixTimeHelper
    {
        /// <summary>
        /// 本地时间转Unix秒
        /// </summary>
        public static long ConvertDataTimeLong(this DateTime dateTime)
        {
            // Unspecified kinds are treated as local, so a parsed value without an offset is read
            // as local time; only Utc values keep their kind.
            return new DateTimeOffset(dateTime.Kind == DateTimeKind.Utc ? dateTime : DateTime.SpecifyKind(dateTime, DateTimeKind.Local)).ToUnixTimeSeconds();
        }

        /// <summary>
        /// 当前Unix秒
        /// </summary>
        public static int GetNow()
        {
            // The int cast overflows once Unix seconds exceed int.MaxValue (2147483647).
            return (int)DateTime.Now.ConvertDataTimeLong();
        }

        /// <summary>
        /// 今天0点的Unix秒
        /// </summary>
        public static int GetTodayUnix()
        {
            return (int)DateTime.Today.ConvertDataTimeLong();
        }

        /// <summary>
        /// 本月1日0点的Unix秒
        /// </summary>
        public static int GetMouthUnix()
        {
            var today = DateTime.Today;
            // Any day of a month gives local midnight on the 1st of that month.
            return (int)new DateTime(today.Year, today.Month, 1).ConvertDataTimeLong();
        }

        /// <summary>
        /// Unix秒转本地时间
        /// </summary>
        public static DateTime ConvertStringDateTime(string timeStamp)
        {
            // Non-numeric text throws FormatException. The result is in the local zone, so "0"
            // shows as the epoch plus the local offset, e.g. 08:00 on a UTC+8 machine.
            return DateTimeOffset.FromUnixTimeSeconds(long.Parse(timeStamp)).LocalDateTime;
        }

        /// <summary>
        /// Unix秒转"yyyy-MM-dd HH:mm:ss"
        /// </summary>
        public static string ConvertIntDateTime(long timeStamp)
        {
            return ConvertStringDateTime(timeStamp.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Unix秒转"yyyy-MM-dd"
        /// </summary>
        public static string ConvertIntDate(long timeStamp)
        {
            return ConvertStringDateTime(timeStamp.ToString()).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 秒数转时长"HH:mm:ss"(小时可超过24)
        /// </summary>
        public static string GetTimeBySecond(int second)
        {
            // 90061 gives "25:01:01": 90061/3600 = 25, 90061%3600 = 61 gives 1 minute, and
            // 90061%60 = 1; negative input gives negative parts.
            return $"{second / 3600:00}:{second % 3600 / 60:00}:{second % 60:00}";
        }

        /// <summary>
        /// 日期(只取日期部分)0点的Unix秒
        /// </summary>
        public static int GetUnixByShortDate(string date)
        {
            // DateTime.Parse uses the current culture, and .Date drops any time part, so a value
            // with a time gives the same result as the bare date.
            return (int)DateTime.Parse(date).Date.ConvertDataTimeLong();
        }

        /// <summary>
        /// 日期0点加上秒数后的Unix秒
        /// </summary>
        public static int GetUnixByDate(string date, int second)
        {
            // The seconds are added without wrapping, so 90000 lands in the next day.
            return GetUnixByShortDate(date) + second;
        }

        /// <summary>
        /// "HH:mm:ss"为当天的第几秒
        /// </summary>
        public static int GetUnixAllTime(string time)
        {
            // "08:30" gives 30600 (8*3600 + 30*60); a single number such as "8" is parsed as days,
            // not hours.
            return (int)TimeSpan.Parse(time).TotalSeconds;
        }

        /// <summary>
        /// "HH:mm"为当天的第几秒
        /// </summary>
        public static int GetUnixTime(string time)
        {
            // Uses the same parsing as GetUnixAllTime, so "HH:mm" is read as hours and minutes
            // with zero seconds.
            return GetUnixAllTime(time);
        }
    }
}
