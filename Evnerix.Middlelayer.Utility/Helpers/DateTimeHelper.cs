/*
 * Converts dates into period boundaries, period start points and period labels, driven by integer
 * type codes (0 day, 1 week, 2 month, 3 year, 4 and 5 long spans, 11 to 13 week or month segments,
 * 999 hour) that each method reads in its own way. GetDateTimes and its CJ variant cut a range
 * into points, and the string variants call them first and then format each point. Two week counts
 * exist side by side: GetWeekOfYear and GetWeekRangeStart/End use Monday-started weeks with week 1
 * holding January 1, while GetWeekOfDay counts Sunday-started weeks. GetTimeStartByType and
 * GetTimeEndByType give the bounds of the period containing a date and keep its time of day.
 * GetDateTimeRange builds a day that runs from 08:00 to 08:00.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Evnerix.Middlelayer.Common.Extensions;

namespace Evnerix.Middlelayer.Utility.Helpers
{
    public class DateTimeHelper
    {

        /// <summary>
        /// 中文星期
        /// </summary>
        /// <param name="week">args[0]</param>
        /// <returns>返回星期</returns>
        public static string GetWeekName(int week)
        {
            // Indexes follow DayOfWeek numbering, with Sunday as 0, so (int)date.DayOfWeek can be
            // passed straight in. Any value outside 0 to 6 returns an empty string.
            string w = "";
            switch (week)
            {

                case 0:
                    w = "日";
                    break;

                case 1:
                    w = "一";
                    break;

                case 2:
                    w = "二";
                    break;

                case 3:
                    w = "三";
                    break;

                case 4:
                    w = "四";
                    break;

                case 5:
                    w = "五";
                    break;

                case 6:
                    w = "六";
                    break;

            }
            return w;
        }

        /// <summary>
        /// 返回两个日期的间隔天数
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetInteral(int type)
        {
            // This is the day step GetDateTimes uses for types 0, 1, 4 and 5. day starts at 1, so
            // type 3 and any unlisted code also step one day.
            int day = 1;
            switch (type)
            {
                case 0:
                    day = 1;
                    break;
                case 1:
                    day = 7;
                    break;
                case 2:
                    day = 30;
                    break;
                case 4:
                    day = 365;
                    break;
                case 5:
                    day = 91;
                    break;
                case 999:
                    day = 91;
                    break;
            }
            return day;
        }

        /// <summary>
        /// 返回周的开始日期(js周日是开始，C#周一是开始)
        /// </summary>
        /// <param name="week">xxxx-xx</param>
        /// <returns></returns>
        public static DateTime GetWeekRangeStart(string week)
        {
            // The input is a year and a week number joined by a hyphen, e.g. "2024-02". arr[0] is
            // the year and arr[1] is the week.
            string[] arr = week.Split('-');
            int y = arr[0].ToInt();
            int d = arr[1].ToInt();
            if (d < 1)
            {
                throw new System.Exception("请输入大于0的整数");
            }

            // Example: 2024-01-01 is a Monday, so z is 1. Week 2 gives i = 7 and a start of
            // 2024-01-08.
            int i = (d - 1) * 7;
            DateTime dt = new DateTime(y, 1, 1);
            int z = (int)dt.DayOfWeek;
            // Sunday is moved from 0 to 7 so z runs from Monday 1 to Sunday 7, and 1 - z steps
            // back from January 1 to the Monday of its week. E.g. 2023-01-01 was a Sunday, so z =
            // 7 and week 1 starts on 2022-12-26.
            z = z == 0 ? 7 : z;
            int startDay = i + (1 - z);
            var first = dt.AddDays(startDay);
            // Rejects a week that starts in the next year. A week 1 that starts in the previous
            // year and a last week that spills into the next are allowed.
            if (first.Year > y)
            {
                throw new System.Exception("今年没有第" + d.ToString() + "周。");
            }

            return first;
        }

        /// <summary>
        /// 返回周的结束时间(js周日是开始，C#周一是开始)
        /// </summary>
        /// <param name="week"></param>
        /// <returns></returns>
        public static DateTime GetWeekRangeEnd(string week)
        {
            string[] arr = week.Split('-');
            int y = arr[0].ToInt();
            int d = arr[1].ToInt();
            if (d < 1)
            {
                throw new System.Exception("请输入大于0的整数");
            }
            int i = (d - 1) * 7;
            DateTime dt = new DateTime(y, 1, 1);
            int z = (int)dt.DayOfWeek;
            z = z == 0 ? 7 : z;
            // 7 - z lands on the Sunday that ends the week, at midnight. E.g. for 2024 (z = 1),
            // week 1 ends on 2024-01-07. Unlike GetWeekRangeStart, no week number is rejected
            // here.
            int endDay = i + (7 - z);
            return dt.AddDays(endDay);
        }

        /// <summary>
        /// 获取时间段内分段数据
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<DateTime> GetDateTimes(DateTime dtStart, DateTime dtEnd, int type)
        {
            List<DateTime> list = new List<DateTime>();
            // These types use fixed steps from GetInteral: 1, 7, 365 and 91 days. dtEnd itself is
            // included when a step lands on it, and the time of day of dtStart carries through
            // every point.
            if (type == 0 ||
                type == 1 ||
                type == 4 ||
                type == 5)
            {
                //day or week or year or quarter
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddDays(GetInteral(type)))
                {
                    list.Add(dt);
                }
            }
            else if (type == 11 || type == 13)
            {
                //周几 & 周
                DateTime dt = dtStart;
                while (dt <= dtEnd)
                {
                    // The Monday-based week of the loop date in its own year, as GetWeekRangeStart
                    // counts weeks.
                    string week = dt.Year + "-" + GetWeekOfYear(dt).ToString("D2");

                    //周开始时间 
                    var first = GetWeekRangeStart(week);
                    //周结束时间
                    var last = GetWeekRangeEnd(week);
                    // Each pass records one point per week and then jumps to the next Monday. The
                    // point is dt minus one second while the whole week fits, and dtEnd otherwise.
                    // E.g. 2024-01-03 to 2024-01-20 gives 2024-01-02 23:59:59, 2024-01-07 23:59:59
                    // and 2024-01-20.
                    var mydt = (last <= dtEnd) ? dt.AddSeconds(-1) : dtEnd;
                    list.Add(mydt);
                    dt = last.AddDays(1);
                }

            }
            else if (type == 12)
            {
                //mouth
                DateTime dt = dtStart;
                while (dt <= dtEnd)
                {
                    //月的最后一天
                    var t = dt.AddMonths(1);
                    // Going one month on and then back by that month's day number gives the last
                    // day of dt's month. E.g. 2024-01-15 becomes 2024-02-15 and then 2024-01-31.
                    // So the first point keeps dtStart's day, and later points fall on the 1st.
                    t = t.AddDays(0 - t.Day);

                    list.Add(dt);
                    dt = t.AddDays(1);
                }
            }
            else if (type == 2)
            {
                //month
                DateTime dt1 = dtEnd.ToString("yyyy-MM-01").ToDateTime();
                dt1 = dt1.AddMonths(1);
                // dtEnd is pushed to the last millisecond of its month, so a start day later than
                // dtEnd's still yields that month. E.g. 2024-01-15 to 2024-03-02 gives 01-15,
                // 02-15 and 03-15.
                dtEnd = dt1.AddMilliseconds(-1);
                // AddMonths clamps to the month's length and each step builds on the previous one,
                // so starting on 2024-01-31 gives 01-31, 02-29 and 03-29.
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddMonths(1))
                {
                    list.Add(dt);
                }
            }
            else if (type == 3)
            {
                //year
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddYears(1))
                {
                    list.Add(dt);
                }
            }
            else if (type == 999)
            {
                //hour
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddHours(1))
                {
                    list.Add(dt);
                }
            }
            // Any other type code leaves the list empty.
            return list;
        }

        /// <summary>
        ///  获取时间段内分段数据产假专用
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<DateTime> GetDateTimesCJ(DateTime dtStart, DateTime dtEnd, int type)
        {
            // This works like GetDateTimes, except that type 1 uses the weekly segments instead of
            // 7-day steps and type 13 is not handled, so type 13 returns an empty list.
            List<DateTime> list = new List<DateTime>();
            if (type == 0 ||
                type == 4 ||
                type == 5)
            {
                //day or year or quarter
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddDays(GetInteral(type)))
                {
                    list.Add(dt);
                }
            }
            else if (type == 1)
            {
                //周几 & 周
                DateTime dt = dtStart;
                while (dt <= dtEnd)
                {
                    string week = dt.Year + "-" + GetWeekOfYear(dt).ToString("D2");

                    //周开始时间 
                    var first = GetWeekRangeStart(week);
                    //周结束时间
                    var last = GetWeekRangeEnd(week);
                    var mydt = (last <= dtEnd) ? dt.AddSeconds(-1) : dtEnd;
                    list.Add(mydt);
                    dt = last.AddDays(1);
                }

            }
            else if (type == 11)
            {
                //周几 & 周
                DateTime dt = dtStart;
                while (dt <= dtEnd)
                {
                    string week = dt.Year + "-" + GetWeekOfYear(dt).ToString("D2");

                    //周开始时间 
                    var first = GetWeekRangeStart(week);
                    //周结束时间
                    var last = GetWeekRangeEnd(week);
                    var mydt = (last <= dtEnd) ? dt.AddSeconds(-1) : dtEnd;
                    list.Add(mydt);
                    dt = last.AddDays(1);
                }

            }
            else if (type == 12)
            {
                //mouth
                DateTime dt = dtStart;
                while (dt <= dtEnd)
                {
                    //月的最后一天
                    var t = dt.AddMonths(1);
                    t = t.AddDays(0 - t.Day);

                    list.Add(dt);
                    dt = t.AddDays(1);
                }
            }
            else if (type == 2)
            {
                //month
                DateTime dt1 = dtEnd.ToString("yyyy-MM-01").ToDateTime();
                dt1 = dt1.AddMonths(1);
                dtEnd = dt1.AddMilliseconds(-1);
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddMonths(1))
                {
                    list.Add(dt);
                }
            }
            else if (type == 3)
            {
                //year
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddYears(1))
                {
                    list.Add(dt);
                }
            }
            else if (type == 999)
            {
                //hour
                for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddHours(1))
                {
                    list.Add(dt);
                }
            }
            return list;
        }


        /// <summary>
        /// 获取时间段内分段数据
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetStrDateTimes(DateTime dtStart, DateTime dtEnd, int type)
        {
            List<string> list = new List<string>();
            // Points come from GetDateTimes and are then formatted by type. Types 4, 5 and 999
            // have no format branch here, so they return an empty list even when points exist.
            List<DateTime> dtList = GetDateTimes(dtStart, dtEnd, type);
            if (type == 0)
            {
                //day
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.ToString("yyyy-MM-dd"));
                }
            }
            if (type == 1)
            {
                //时间段一
                foreach (DateTime dt in dtList)
                {
                    // The week number comes from GetWeekOfDay, which counts Sunday-started weeks
                    // rather than the Monday-based weeks of GetWeekOfYear. E.g. 2024-01-10 gives
                    // "2024-02".
                    list.Add(dt.Year + "-" + GetWeekOfDay(dt).ToString("D2"));
                }
            }
            if (type == 2)
            {
                //month

                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year + "-" + dt.Month.ToString("D2"));
                }
            }
            if (type == 3)
            {
                //year
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year.ToString());
                }
            }
            if (type == 11)
            {
                //时间段二
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year + "-" + GetWeekOfDay(dt).ToString("D2"));
                }
            }
            if (type == 12)
            {
                //月
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year + "-" + dt.Month.ToString("D2"));
                }
            }
            if (type == 13)
            {
                //周
                foreach (DateTime dt in dtList)
                {
                    // Type 13 gives only the two-digit week number, without the year.
                    list.Add(GetWeekOfDay(dt).ToString("D2"));
                }
            }
            return list;
        }

        /// <summary>
        ///  获取时间段内分段数据产假专用
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<string> GetStrDateTimesCJ(DateTime dtStart, DateTime dtEnd, int type)
        {
            List<string> list = new List<string>();
            // Points come from GetDateTimesCJ. There is no type 13 branch, and types 4, 5 and 999
            // also return an empty list.
            List<DateTime> dtList = GetDateTimesCJ(dtStart, dtEnd, type);
            if (type == 0)
            {
                //day
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.ToString("yyyy-MM-dd"));
                }
            }
            if (type == 1)
            {
                //时间段一
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year + "-" + GetWeekOfDay(dt).ToString("D2"));
                }
            }
            if (type == 2)
            {
                //month

                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year + "-" + dt.Month.ToString("D2"));
                }
            }
            if (type == 3)
            {
                //year
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year.ToString());
                }
            }
            if (type == 11)
            {
                //时间段二
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year + "-" + GetWeekOfDay(dt).ToString("D2"));
                }
            }
            if (type == 12)
            {
                //月
                foreach (DateTime dt in dtList)
                {
                    list.Add(dt.Year + "-" + dt.Month.ToString("D2"));
                }
            }
            return list;
        }

        /// <summary>
        /// 计算一年当中第几周
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int GetWeekOfDay(DateTime dt)
        {
            // FirstZeroDay is the day of the year of the first Saturday, so week 1 runs from
            // January 1 to that Saturday and each Sunday starts a new week. E.g. in 2024, January
            // 1 is a Monday and FirstZeroDay is 6. January 6 gives ceil(0 / 7) + 1 = 1, and
            // January 7 gives ceil(1 / 7) + 1 = 2.
            int FirstZeroDay = 7 - Convert.ToInt32(DateTime.Parse(dt.Year.ToString() + "-1-1").DayOfWeek);
            return Convert.ToInt32(Math.Ceiling((dt.DayOfYear - FirstZeroDay) / 7.0)) + 1;
        }

        /// <summary>
        /// 获取当天之前的日期
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime GetLastSunday(DateTime time)
        {
            // The result is always a Sunday strictly before the given date, with the same time of
            // day. A Sunday input first goes back a whole week, so 2024-01-14 gives 2024-01-07,
            // and Wednesday 2024-01-10 also gives 2024-01-07.
            if (time.DayOfWeek == DayOfWeek.Sunday)
            {
                time = time.AddDays(-7);
            }

            while (time.DayOfWeek != 0)
            {
                time = time.AddDays(-1);
            }

            return time;
        }

        /// <summary>
        /// 返回日期类型
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static DateTime GetDate(DateTime datetime)
        {
            // The time part is dropped by formatting the value as a date and parsing it back with
            // the current culture. If parsing fails, the result is DateTime.MinValue.
            DateTime.TryParse(datetime.ToString("yyyy-MM-dd"), out var datetime1);
            return datetime1;
        }

        /// <summary>
        /// 本月的第一天
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static DateTime FirstDayMoth(DateTime datetime)
        {
            // The method steps back Day - 1 days and keeps the time of day. E.g. 2024-03-15 10:00
            // gives 2024-03-01 10:00.
            int diff = Convert.ToInt32(datetime.Day);
            diff--;
            return datetime.AddDays(-diff);
        }

        /// <summary>
        /// 本月的最后一天
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static DateTime LastDayMonth(DateTime datetime)
        {
            int iday = Convert.ToInt32(datetime.Day);
            // From the first day of the month, so 2024-01-31 gives 2024-01-31.
            return datetime.AddDays(1 - iday).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// 当天开始时间
        /// </summary>
        /// <returns></returns>
       public static DateTime GetTodayStartTime()
        {
            // The result is midnight of the current local date.
            int y = DateTime.Now.Year;
            int mm = DateTime.Now.Month;
            int d = DateTime.Now.Day;
            return new DateTime(y, mm, d, 0, 0, 0);
        }
        /// <summary>
        /// 当天开始时间
        /// </summary>
        /// <returns></returns>
        public static DateTime GetTodayStartTime(DateTime dt)
        {
            int y = dt.Year;
            int mm = dt.Month;
            int d = dt.Day;
            return new DateTime(y, mm, d, 0, 0, 0);
        }

        /// <summary>
        /// 获取时间在一年中的周数
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int GetWeekOfYear(DateTime dt)
        {
            // The FirstDay rule makes week 1 the partial, Monday-started week that contains
            // January 1, which matches GetWeekRangeStart. E.g. Sunday 2023-01-01 is week 1 and
            // Monday 2023-01-02 is week 2.
            GregorianCalendar gc = new GregorianCalendar();
            return gc.GetWeekOfYear(dt, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        }

        /// <summary>
        /// 根据月份获取当前月份属于第几季度
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        public static int GetQuarterByMonth(int month)
        {
            if (month < 1 || month > 12)
            {
                return 0;
            }

            // Integer division groups the months in threes. E.g. month 8 gives 7 / 3 + 1 = 3.
            // Months outside 1 to 12 give 0.
            return (month - 1) / 3 + 1;
        }

        /// <summary>
        /// 根据时间获取确定时间
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTimeRange GetDateTimeRange(string date)
        {
            DateTime dtl;
            if (string.IsNullOrWhiteSpace(date))
            {
                dtl = DateTime.Now;
            }
            else
            {
                dtl = date.ToDateTime();
            }

            // Days here run from 08:00 to 08:00, and first is 08:00 on the requested date. An
            // empty or blank date means now.
            var first = DateTime.Parse(dtl.ToString("yyyy-MM-dd") + " 8:00:00");
            // This counts whole days from dtl, including any time part, up to now, truncated. A
            // date in the future gives zero or less.
            int day = (DateTime.Now).Subtract(dtl).Days;
            // Two or more days back, that day's span is over, so the range is the full span: 08:00
            // to 07:59:59.999 the next morning.
            if (day >= 2)
            {
                return new DateTimeRange(first, first.AddDays(1).AddMilliseconds(-1));
            }
            if (day == 1)
            {
                if (DateTime.Now.Hour >= 8)
                {
                    return new DateTimeRange(first, first.AddDays(1).AddMilliseconds(-1));
                }
                // Yesterday's span is still running before 08:00 today, so the range ends now.
                // E.g. date 2024-03-10 queried at 07:30 on 03-11 gives 03-10 08:00 to now.
                return new DateTimeRange(first, DateTime.Now);
            }
            // When day is zero or less and it is 08:00 or later, the range runs from first to now.
            if (DateTime.Now.Hour >= 8)
            {
                return new DateTimeRange(first, DateTime.Now);
            }
             // When day is zero or less and it is before 08:00, the range starts at 08:00 on the
             // day before dtl's date and ends now.
             dtl = dtl.Date.AddDays(-1);
            return new DateTimeRange(dtl.AddHours(8), DateTime.Now);
        }

        /// <summary>
        /// 根据时间类型返回时间开始值
        /// </summary>
        /// <param name="TimeType">0:日,1:周,2:月,3:年,4:年度,5:季度</param>
        /// <param name="dt">计算的日期</param>
        /// <returns></returns>
        public static DateTime GetTimeStartByType(int TimeType, DateTime dt)
        {
            // The time of day is kept in every case. Codes 0 and 3 and any unlisted code return dt
            // unchanged.
            switch (TimeType)
            {
                case 1:
                    // Weeks start on Monday. E.g. Wednesday 2024-01-10 (DayOfWeek 3) moves back 2
                    // days to 2024-01-08, and a Sunday moves back 6 days.
                    if (dt.DayOfWeek == DayOfWeek.Sunday)
                        return dt.AddDays(-6);
                    else
                        return dt.AddDays(-(int)dt.DayOfWeek + 1);
                case 2:
                    return dt.AddDays(-dt.Day + 1);
                case 5:
                    // (Month - 1) % 3 is how many months dt is into its quarter. E.g. 2024-05-31
                    // moves back one month to 2024-04-30 and then to 2024-04-01.
                    DateTime dtTemp = dt.AddMonths(0 - (dt.Month - 1) % 3);
                    return dtTemp.AddDays(-dtTemp.Day + 1);
                case 4:
                    return dt.AddDays(-dt.DayOfYear + 1);
                default:
                    return dt;
            }
        }

        /// <summary>
        /// 根据时间类型返回时间结束值
        /// </summary>
        /// <param name="TimeType">0:日,1:周,2:月,3:年,4:年度,5:季度</param>
        /// <param name="dt">计算的日期</param>
        /// <returns></returns>
        public static DateTime GetTimeEndByType(int TimeType, DateTime dt)
        {
            switch (TimeType)
            {
                case 1:
                    // Sunday ends the week, so any other day moves forward 7 - DayOfWeek days.
                    if (dt.DayOfWeek == DayOfWeek.Sunday)
                        return dt;
                    else
                        return dt.AddDays(7 - (int)dt.DayOfWeek);
                case 2:
                    // One month on, then back to that month's 1st, then one more day back gives
                    // the last day of dt's month. E.g. 2024-01-31 becomes 2024-02-29, then
                    // 2024-02-01, then 2024-01-31.
                    var dateTmp = dt.AddMonths(1);
                    dateTmp = dateTmp.AddDays(-dt.AddMonths(1).Day + 1);
                    return dateTmp.AddDays(-1);
                case 5:
                    // This moves forward to the last month of the quarter and then finds that
                    // month's last day as in case 2. E.g. 2024-02-15 goes to 2024-03-15 and ends
                    // on 2024-03-31.
                    var dTmp = dt.AddMonths(3 - ((dt.Month - 1) % 3) - 1);
                    var dateTmp1 = dTmp.AddMonths(1);
                    dateTmp1 = dateTmp1.AddDays(-dTmp.AddMonths(1).Day + 1);
                    return dateTmp1.AddDays(-1);
                case 4:
                    var dtTemp = dt.AddYears(1);
                    // Subtracting the day of year from the same date next year gives December 31.
                    // E.g. 2024-03-01 becomes 2025-03-01, which is day 60, so the result is
                    // 2024-12-31.
                    return dtTemp.AddDays(-dtTemp.DayOfYear);
                default:
                    return dt;
            }
        }

        /// <summary>
        /// 根据类型返回时间字符串
        /// </summary>
        /// <param name="TimeType">0:日,1:周,2:月,3:年,4:年度,5:季度</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string GetTimeStrByType(int TimeType, DateTime dt)
        {
            switch (TimeType)
            {
                case 0:
                    return dt.ToString("yyyy-MM-dd");
                case 1:
                    // The week label uses the Monday-based GetWeekOfYear count.
                    return string.Format("W{0}", GetWeekOfYear(dt));
                case 2:
                    return dt.ToString("yyyy-MM");
                case 4:
                    return dt.Year.ToString();
                // Quarter labels carry no year, so dates in different years share the same label.
                case 5:
                    int i = dt.Month;
                    if (i >= 1 && i <= 3)
                        return "Q1";
                    else if (i >= 4 && i <= 6)
                        return "Q2";
                    else if (i >= 7 && i <= 9)
                        return "Q3";
                    else if (i >= 10 && i <= 12)
                        return "Q4";
                    else
                        return dt.ToString("yyyy-MM");
                default:
                    return dt.ToString("yyyy-MM-dd");
            }
        }
    }

    public class DateTimeRange
    {
        public DateTime StarTime { get; set; }

        public DateTime EndTime { get; set; }

        public DateTimeRange(DateTime starTime, DateTime endTime)
        {
            StarTime = starTime;
            EndTime = endTime;
        }
    }
}
