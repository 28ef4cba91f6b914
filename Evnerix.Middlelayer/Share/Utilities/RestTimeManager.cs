/*
 * Works out a machine's non-rest time from MachineRestInfo entries of two kinds: Holiday entries
 * carry full date-times, and weekday entries carry times of day. GetMachineRestSeconds and
 * GetRestTimeInfoes clip holiday entries to a window and place weekday entries on the given day.
 * They then turn every period into int time points, sort them and hand them to MergedRestTimeInfo,
 * which leaves its result in the thread-static _restExtractInfos for the caller to read straight
 * away. GetStartTime, GetEndTime, ResetTime and GetProduceTime use the merged periods of each
 * calendar day to skip rests and carry work over midnight. GetRestSeconds and GetRunTimeByPrograms
 * subtract overlapping rest from a span or from program run ranges.
 */
using Newtonsoft.Json.Linq;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Share.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Share.Utilities
{
    /// <summary>
    /// Static helpers that turn weekly and holiday rest entries into merged rest periods, then use
    /// them for start times, end times and run time. Merge results pass through a static field of
    /// the calling thread.
    /// </summary>
    public class RestTimeManager
    {
        /// <summary>
        /// 计量星期
        /// </summary>
        /// <returns></returns>
        public static Evnerix.Middlelayer.Common.ModuleEnum.TimeType GetWeekofDay(int dateTime)
        {
            // UnixTimeHelper turns the int into a date string, which is parsed back, so only the
            // day of the parsed result decides the weekday.
            var date = DateTime.Parse(UnixTimeHelper.ConvertIntDateTime(dateTime));
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Monday;
                case DayOfWeek.Tuesday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Tuesday;
                case DayOfWeek.Wednesday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Wednesday;
                case DayOfWeek.Thursday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Thursday;
                case DayOfWeek.Friday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Friday;
                case DayOfWeek.Saturday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Saturday;
                case DayOfWeek.Sunday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Sunday;
                default:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Holiday;
            }
        }

        /// <summary>
        /// Callers use this overload to pick the weekday entries whose TimeType matches the day;
        /// Holiday entries are selected separately and never through this mapping.
        /// </summary>
        public static Evnerix.Middlelayer.Common.ModuleEnum.TimeType GetWeekofDay(DateTime dateTime)
        {
            switch (dateTime.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Monday;
                case DayOfWeek.Tuesday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Tuesday;
                case DayOfWeek.Wednesday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Wednesday;
                case DayOfWeek.Thursday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Thursday;
                case DayOfWeek.Friday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Friday;
                case DayOfWeek.Saturday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Saturday;
                case DayOfWeek.Sunday:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Sunday;
                default:
                    return Evnerix.Middlelayer.Common.ModuleEnum.TimeType.Holiday;
            }
        }

        /// <summary>
        /// 输出当天是星期几
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string GetDayofWeek(DateTime dateTime)
        {
            // Returns a bilingual label for display, or an empty string if no case matches.
            switch (dateTime.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "周一(Monday)";
                case DayOfWeek.Tuesday:
                    return "周二(Tuesday)";
                case DayOfWeek.Wednesday:
                    return "周三(Wednesday)";
                case DayOfWeek.Thursday:
                    return "周四(Thursday)";
                case DayOfWeek.Friday:
                    return "周五(Friday)";
                case DayOfWeek.Saturday:
                    return "周六(Saturday)";
                case DayOfWeek.Sunday:
                    return "周日(Sunday)";
                default:
                    return "";
            }
        }
        //静态变量只在一次调用方法中有用，
        [ThreadStatic]
        static List<RestExtractInfo> _restExtractInfos = new List<RestExtractInfo>();

        /// <summary>
        /// Holds one rest period as the int time points from UnixTimeHelper.ConvertDataTimeLong, so
        /// overlap tests and merging compare plain integers. The [ThreadStatic] list field above
        /// only runs its initializer for the first thread that touches the class, so other threads
        /// see null until MergedRestTimeInfo assigns it.
        /// </summary>
        private class RestExtractInfo
        {
            public int StartPoint { get; set; }
            public int EndPoint { get; set; }
        }

        /// <summary>
        /// 合并休息时间
        /// </summary>
        /// <param name="list"></param>
        /// <param name="num">初始化为0</param>
        private static void MergedRestTimeInfo(List<RestExtractInfo> list, int num)
        {
            // list[num] is the anchor, and every other entry is tested against it; the list is
            // expected to be sorted by StartPoint, which both callers do before the first call.
            for (int i = 0; i < list.Count; i++)
            {
                if (i == num)
                {
                    continue; //同等值不处理
                }

                // Null slots are entries already absorbed into an anchor, and they stay in place
                // so indexes keep their meaning.
                if (list[i] != null && list[num] != null)
                {
                    // Both bounds are inclusive, so a period that starts exactly where the anchor
                    // ends is merged too, e.g. (10,20) and (20,25) become (10,25).
                    if (list[i].StartPoint >= list[num].StartPoint &&
                        list[i].StartPoint <= list[num].EndPoint)
                    {
                        // Entries that lie wholly inside the anchor only get nulled; only an entry
                        // reaching past the anchor's end widens it.
                        if (list[i].EndPoint > list[num].EndPoint)
                        {
                            var entity = new RestExtractInfo()
                            {
                                StartPoint = list[num].StartPoint,
                                EndPoint = list[i].EndPoint
                            };

                            // After a widening, num is reset to 0 for both the recursive pass and
                            // the rest of this loop, so the whole list is rescanned against the
                            // new end. For example, sorted (10,20),(15,30),(25,40) ends as
                            // (10,40),null,null.
                            list[num] = entity;
                            num = 0;
                            //递归
                            MergedRestTimeInfo(list, num);
                        }

                        // The absorbed entry is nulled whether or not it widened the anchor, since
                        // its span now lies inside list[num].
                        list[i] = null;
                    }
                }
            }

            // Moves to the next anchor; recursion depth grows with the number of entries and
            // widenings.
            num = num + 1;
            if (num < list.Count)
            {
                //递归
                MergedRestTimeInfo(list, num);
            }
            else
            {
                // Every chain of calls ends here, even for an empty list (num becomes 1, which is
                // not below Count 0). The list itself, null holes included, is stored for the
                // caller to read.
                _restExtractInfos = list;
            }
        }


        /// <summary>
        /// 获取机床休息时间
        /// </summary>
        /// <param name="times"></param>
        /// <param name="day"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        public static IEnumerable<RestTimeInfo> GetMachineRestSeconds(IEnumerable<MachineRestInfo> times, DateTime day, DateTime dtEnd)
        {
            // Weekday entries are chosen by the weekday of day; Holiday entries are always looked
            // at and filtered by date below.
            var state = GetWeekofDay(day);
            var machineResetTime = times.Where(q => q.TimeType == state).OrderBy(q => q.BingTime).ToList();//当天星期计时列表
            var machineHoliday = times.Where(q => q.TimeType == TimeType.Holiday).OrderBy(q => q.BingTime).ToList();//当天节假日时间列表
            // The window runs from day exactly as given to dtEnd, so it can be shorter than a
            // calendar day.
            var dtStart = day;

            //取出swot中大于设置开始时间，小于设置结束时间
            List<RestTimeInfo> todayrestTimes = new List<RestTimeInfo>();
            foreach (var time in machineHoliday)
            {
                // Holiday entries hold full date-times, so they are parsed on their own; weekday
                // entries below are only times of day.
                var dayStartTime = DateTime.Parse(time.BingTime);
                var dayEndTime = DateTime.Parse(time.EndTime);
                // Holidays that don't touch the window are skipped. A holiday that covers the
                // whole window yields the whole window, and break stops looking at any further
                // holidays, since nothing more can be added.
                if (dayEndTime < dtStart || dayStartTime > dtEnd)//休息开始时间大于整点结束时间或休息结束时间小于整点开始时间
                    continue;
                else if (dayStartTime <= dtStart && dayEndTime >= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dtStart, dtEnd));
                    break;
                }
                // A holiday can match more than one of these tests: with start equal to dtStart,
                // both this one and the next add the same span. Such duplicates disappear in the
                // merge. Example window 08:00–20:00: holiday 06:00–10:00 gives 08:00–10:00, and
                // 12:00–22:00 gives 12:00–20:00.
                if (dayStartTime <= dtStart && dayEndTime <= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dtStart, dayEndTime));
                }
                if (dayStartTime >= dtStart && dayEndTime <= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dayStartTime, dayEndTime));
                }
                if (dayStartTime >= dtStart && dayEndTime >= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dayStartTime, dtEnd));
                }
            }

            //增加星期时间，控制器维护时间
            foreach (var item in machineResetTime)
            {
                // A weekday entry is put on day's date and added in full, without clipping to
                // [day, dtEnd].
                DateTime dtEntityStart = DateTime.Parse(day.ToString("yyyy-MM-dd") + " " + item.BingTime);
                DateTime dtEntityEnd = DateTime.Parse(day.ToString("yyyy-MM-dd") + " " + item.EndTime);

                todayrestTimes.Add(new RestTimeInfo(dtStart, dtEntityStart, dtEntityEnd));

            }

            //数据转化
            List<RestExtractInfo> restExtractInfos = new List<RestExtractInfo> { };
            // Converts to int points so MergedRestTimeInfo can compare and widen them.
            foreach (var t in todayrestTimes)
            {
                restExtractInfos.Add(new RestExtractInfo
                {
                    StartPoint = (int)UnixTimeHelper.ConvertDataTimeLong(t.StartTime),
                    EndPoint = (int)UnixTimeHelper.ConvertDataTimeLong(t.EndTime)
                });
            }

            //取出今天所有休息时间
            restExtractInfos = restExtractInfos.OrderBy(q => q.StartPoint).ToList();
            //合并重叠时间段
            MergedRestTimeInfo(restExtractInfos, 0);

            // MergedRestTimeInfo hands back its result only through _restExtractInfos, so this
            // read must come straight after the call on the same thread; null holes are absorbed
            // entries and are skipped.
            List<RestTimeInfo> restTimeInfos = new List<RestTimeInfo>();
            foreach (var item in _restExtractInfos)
            {
                if (item != null)
                    restTimeInfos.Add(new RestTimeInfo()
                    {
                        Date = dtStart,
                        StartTime = UnixTimeHelper.ConvertStringDateTime(item.StartPoint.ToString()),
                        EndTime = UnixTimeHelper.ConvertStringDateTime(item.EndPoint.ToString()),
                    });
            }
            return restTimeInfos;

        }

        /// <summary>
        /// 获取程序开始运行的时间
        /// </summary>
        /// <param name="times"></param>
        /// <param name="dtStart"></param>
        /// <returns></returns>
        public static void GetStartTime(IEnumerable<MachineRestInfo> times, ref int dtStart)
        {
            // The start point is moved forward if it falls inside a merged rest of its own
            // calendar day.
            var resultTime = UnixTimeHelper.ConvertStringDateTime(dtStart.ToString());
            var currentTimes = GetRestTimeInfoes(times, resultTime);
            // Bounds are inclusive, and the merged periods come in start order, so one pass is
            // enough: a start of 12:10 inside rest 12:00–13:00 becomes 13:00.
            foreach (var item in currentTimes)
            {
                if (resultTime >= item.StartTime && resultTime <= item.EndTime)
                {
                    resultTime = item.EndTime;
                }
            }
            // The adjusted time goes back to the caller through the ref parameter as an int point.
            dtStart = (int)UnixTimeHelper.ConvertDataTimeLong(resultTime);
        }

        /// <summary>
        /// 获取有效程序运行结束时间
        /// </summary>
        /// <param name="times"></param>
        /// <param name="startTime"></param>
        /// <param name="needTimes"></param>
        public static int GetEndTime(IEnumerable<MachineRestInfo> times, int startTime, int needTimes)
        {
            // needTimes is in seconds of working time; ResetTime adds rests to it to get the
            // wall-clock end, returned as an int point.
            var dtStart = UnixTimeHelper.ConvertStringDateTime(startTime.ToString());
            var endTime = ResetTime(times, dtStart, needTimes);
            return (int)UnixTimeHelper.ConvertDataTimeLong(endTime);
        }
        private static DateTime ResetTime(IEnumerable<MachineRestInfo> times, DateTime startTime, double needTimes)
        {
            // The original need is kept so that, if today can't hold it, only the part not covered
            // today is carried into the next day.
            var needSeconds = needTimes;
            var resultTime = startTime;
            // producetime is the non-rest seconds from startTime to the next midnight.
            var producetime = GetProduceTime(times, startTime);
            // Rests that end at or before startTime play no part in the gaps walked below.
            var currentTimes = GetRestTimeInfoes(times, startTime).Where(q => q.EndTime > startTime).ToList();
            if (producetime >= needTimes)
            {
                double sum = 0;//累计可用时间
                double workedBefore = 0;
                double restPassed = 0;
                // With no rests left today, the work fits in one stretch: a start of 22:00 with
                // need 3600 gives sum 7200, so the end is 23:00.
                if (!currentTimes.Any())
                {
                    DateTime day = startTime.AddDays(1);
                    day = DateTime.Parse(day.ToShortDateString());//当天时间为：xxxx/xx/xx 00:00:00
                    sum = day.Subtract(startTime).TotalSeconds;
                    if (sum >= needTimes)
                        resultTime = startTime.AddSeconds(needTimes);
                }

                else
                {
                    for (int i = 0; i < currentTimes.Count; i++)
                    {
                        // Gaps after the one where the need was met are not walked.
                        if (workedBefore > needTimes)
                            break;
                        RestTimeInfo currenrtime = currentTimes[i];
                        double interval = 0;
                        // The first gap is measured from startTime, and later gaps from the
                        // previous rest's end. If startTime lies inside the first rest this gap is
                        // negative, and adding that rest's full length still lands the end after
                        // the rest.
                        if (i == 0)
                        {
                            interval = currenrtime.StartTime.Subtract(startTime).TotalSeconds;
                        }
                        else
                        {
                            interval = currenrtime.StartTime.Subtract(currentTimes[i - 1].EndTime).TotalSeconds;

                        }

                        sum = sum + interval;
                        // sum is the working time counted so far and workedBefore is the same total
                        // before this gap. restPassed is rest time already passed. The end is
                        // startTime + restPassed + workedBefore + (need − workedBefore).
                        if (sum - needTimes >= 0)
                        {
                            // Example: start 08:00, rests 10:00–10:30 and 12:00–13:00, need 9000.
                            // The first gap makes sum 7200. The second gap of 5400 makes sum
                            // 12600, so remaind is 1800 and the end is 08:00 + 1800 + 7200 + 1800
                            // = 11:00.
                            var remaind = needTimes - workedBefore;
                            resultTime = startTime.AddSeconds(restPassed).AddSeconds(workedBefore).AddSeconds(remaind);
                        }
                        workedBefore = workedBefore + interval;
                        restPassed = restPassed + currenrtime.EndTime.Subtract(currenrtime.StartTime).TotalSeconds;
                    }

                }
                //累计可用时间小于所需时间时，从最后一段休息结束后补足剩余时间
                if (sum < needTimes)
                {
                    // Same rests with need 18000: the gaps before the last rest give 12600, so the
                    // end is 13:00 + 5400 = 14:30.
                    var lastTime = currentTimes.LastOrDefault();
                    if (lastTime != null)
                        resultTime = lastTime.EndTime.AddSeconds(needTimes - sum);
                }
                return resultTime;
            }
            else
            {
                // Today's free time is used up and the rest carries to the next midnight. A start
                // of 22:00 with need 10800 and no rests gives 7200 today, then 3600 from 00:00, so
                // 01:00. There is one recursion per extra day needed.
                var needTime = needSeconds - producetime;
                if (needTime > 0)
                {
                    return ResetTime(times, DateTime.Parse(startTime.AddDays(1).ToShortDateString()), needTime);
                }
                else
                    return resultTime;
            }
        }

        private static double GetProduceTime(IEnumerable<MachineRestInfo> times, DateTime startTime)
        {
            // sum gathers the rest seconds still ahead of startTime on its calendar day.
            double sum = 0;
            //当前日期休息时间
            var currentTimes = GetRestTimeInfoes(times, startTime);
            foreach (var time in currentTimes)
            {
                // For a rest already under way at startTime, only its remaining part counts.
                if (time.EndTime >= startTime && time.StartTime <= startTime)
                {
                    sum = sum + time.EndTime.Subtract(startTime).TotalSeconds;
                }

                // A rest starting after startTime counts in full; this test and the one above
                // never both match.
                if (time.StartTime > startTime)
                {
                    sum = sum + time.EndTime.Subtract(time.StartTime).TotalSeconds;
                }
            }
            DateTime day = startTime.AddDays(1);
            day = DateTime.Parse(day.ToShortDateString());//当天时间为：xxxx/xx/xx 00:00:00
            // Example: start 20:00 with one rest 22:00–23:00 gives 14400 − 3600 = 10800 seconds of
            // production time.
            return day.Subtract(startTime).TotalSeconds - sum;
        }
        private static IEnumerable<RestTimeInfo> GetRestTimeInfoes(IEnumerable<MachineRestInfo> times, DateTime day)
        {
            var state = GetWeekofDay(day);
            var machineResetTime = times.Where(q => q.TimeType == state).OrderBy(q => q.BingTime).ToList();//当天星期计时列表
            var machineHoliday = times.Where(q => q.TimeType == TimeType.Holiday).OrderBy(q => q.BingTime).ToList();//当天节假日时间列表
            // Unlike GetMachineRestSeconds, the window is always the whole calendar day of day,
            // whatever its time part, so the callers see every rest on that date.
            var dtStart = day.Date;//当天时间为：xxxx/xx/xx 00:00:00
            // The window ends at 23:59:59, so a holiday covering the whole day is clipped to end
            // one second before midnight.
            var dtEnd = dtStart.AddDays(1).AddSeconds(-1);

            //取出swot中大于设置开始时间，小于设置结束时间
            List<RestTimeInfo> todayrestTimes = new List<RestTimeInfo>();
            foreach (var time in machineHoliday)
            {
                var dayStartTime = DateTime.Parse(time.BingTime);
                var dayEndTime = DateTime.Parse(time.EndTime);
                if (dayEndTime < dtStart || dayStartTime > dtEnd)//休息开始时间大于整点结束时间或休息结束时间小于整点开始时间
                    continue;
                else if (dayStartTime <= dtStart && dayEndTime >= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dtStart, dtEnd));
                    break;
                }
                if (dayStartTime <= dtStart && dayEndTime <= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dtStart, dayEndTime));
                }
                if (dayStartTime >= dtStart && dayEndTime <= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dayStartTime, dayEndTime));
                }
                if (dayStartTime >= dtStart && dayEndTime >= dtEnd)
                {
                    todayrestTimes.Add(new RestTimeInfo(dtStart, dayStartTime, dtEnd));
                }
            }

            //增加星期时间，控制器维护时间
            foreach (var item in machineResetTime)
            {
                // Weekday entries are placed on day's date as in GetMachineRestSeconds.
                DateTime dtEntityStart = DateTime.Parse(day.ToString("yyyy-MM-dd") + " " + item.BingTime);
                DateTime dtEntityEnd = DateTime.Parse(day.ToString("yyyy-MM-dd") + " " + item.EndTime);

                todayrestTimes.Add(new RestTimeInfo(dtStart, dtEntityStart, dtEntityEnd));

            }

            //数据转化
            List<RestExtractInfo> restExtractInfos = new List<RestExtractInfo> { };
            foreach (var t in todayrestTimes)
            {
                restExtractInfos.Add(new RestExtractInfo
                {
                    StartPoint = (int)UnixTimeHelper.ConvertDataTimeLong(t.StartTime),
                    EndPoint = (int)UnixTimeHelper.ConvertDataTimeLong(t.EndTime)
                });
            }

            //取出今天所有休息时间
            restExtractInfos = restExtractInfos.OrderBy(q => q.StartPoint).ToList();
            //合并重叠时间段
            MergedRestTimeInfo(restExtractInfos, 0);

            List<RestTimeInfo> restTimeInfos = new List<RestTimeInfo>();
            // Reads the merge result from the thread-static field set by the call just above,
            // skipping absorbed (null) entries.
            foreach (var item in _restExtractInfos)
            {
                if (item != null)
                    restTimeInfos.Add(new RestTimeInfo()
                    {
                        Date = dtStart,
                        StartTime = UnixTimeHelper.ConvertStringDateTime(item.StartPoint.ToString()),
                        EndTime = UnixTimeHelper.ConvertStringDateTime(item.EndPoint.ToString()),
                    });
            }
            return restTimeInfos;
        }

        /// <summary>
        /// 得出总休息时间
        /// </summary>
        /// <returns></returns>
        public static double GetRestSeconds(IEnumerable<MachineRestInfo> times, DateTime dtStart, DateTime dtEnd)
        {
            // The whole span is the starting value, and each overlapping rest is subtracted one
            // entry at a time, without merging, so the result is the non-rest seconds of the span.
            var restSeconds = (dtEnd).Subtract(dtStart).TotalSeconds;
            foreach (var item in times)
            {
                if (item.TimeType != TimeType.Holiday)
                {
                    // For the pre-check, a weekday entry's start sits on dtStart's date and its
                    // end on dtEnd's date; entries outside the span on that reading are skipped.
                    DateTime dtEntityStart = DateTime.Parse(dtStart.ToString("yyyy-MM-dd") + " " + item.BingTime);
                    DateTime dtEntityEnd = DateTime.Parse(dtEnd.ToString("yyyy-MM-dd") + " " + item.EndTime);
                    if (dtEntityStart >= dtEnd || dtEntityEnd <= dtStart)
                        continue;
                }
                else
                {
                    DateTime dtEntityStart = DateTime.Parse(item.BingTime);
                    DateTime dtEntityEnd = DateTime.Parse(item.EndTime);
                    if (dtEntityStart >= dtEnd || dtEntityEnd <= dtStart)
                        continue;
                }

                if (item.TimeType == TimeType.Holiday)
                {
                    var startTime = DateTime.Parse(item.BingTime);
                    var endTime = DateTime.Parse(item.EndTime);

                    // A holiday is clipped to the span before its length is subtracted.
                    if (startTime < dtStart)
                        startTime = dtStart;

                    if (endTime > dtEnd)
                        endTime = dtEnd;

                    restSeconds -= endTime.Subtract(startTime).TotalSeconds;
                }
                else
                {
                    // Walks each calendar day the span touches: the first pass uses dtStart with
                    // its time, and later passes use midnight. dtEnd's own day is included.
                    for (DateTime dt = dtStart; dt.CompareTo(dtEnd) <= 0; dt = dt.AddDays(1).Date)
                    {
                        if (item.TimeType == GetWeekofDay(dt))
                        {
                            // Times are compared as seconds of the day; a day not ending the span
                            // runs to 86400, the end of a full day.
                            int restStart = UnixTimeHelper.GetUnixAllTime(item.BingTime);
                            int restEnd = UnixTimeHelper.GetUnixAllTime(item.EndTime);
                            int spanStart = UnixTimeHelper.GetUnixAllTime(dt.ToString("HH:mm:ss"));
                            int spanEnd = dt.Date == dtEnd.Date ? UnixTimeHelper.GetUnixAllTime(dtEnd.ToString("HH:mm:ss")) : 86400;

                            // There are four overlap cases: the rest straddles the span start,
                            // straddles the span end, lies inside the span, or covers it. Example:
                            // span 08:00–20:00 with rest 12:00–13:00 hits the third case and
                            // removes 3600, giving 39600.
                            if (restEnd > spanStart && spanStart > restStart && restEnd < spanEnd)
                            {
                                restSeconds -= restEnd - spanStart;
                            }
                            if (spanEnd > restStart && spanEnd < restEnd && restStart > spanStart)
                            {
                                restSeconds -= spanEnd - restStart;
                            }
                            if (spanStart <= restStart && spanEnd >= restEnd)
                            {
                                restSeconds -= restEnd - restStart;
                            }
                            if (restStart <= spanStart && restEnd >= spanEnd)
                            {
                                restSeconds -= spanEnd - spanStart;
                            }
                        }
                    }
                }
            }

            return restSeconds;
        }


        /// <summary>
        /// Keeps only this machine's entries, then returns GetRestSeconds for the span, which is
        /// the non-rest seconds.
        /// </summary>
        public static double GetNewRun(int machineId, DateTime dtStart, DateTime dtEnd, IEnumerable<MachineRestInfo> timeEntities)
        {
            var times = timeEntities.Where(q => q.MachineId == machineId);
            return GetRestSeconds(times, dtStart, dtEnd);
        }


        /// <summary>
        /// 得出生产时间
        /// </summary>
        /// <param name="machineProgramNo"></param>
        /// <param name="stime"></param>
        /// <param name="endtime"></param>
        /// <param name="runTimes"></param>
        /// <returns></returns>
        public static List<RestTimeInfo> GetRunTimeByPrograms(IEnumerable<MachineRestInfo> times, MachineProgramNo machineProgramNo, DateTime stime, DateTime endtime, ref double runTimes)
        {
            // totalRunTimes adds up the length of every program range, before any rest is taken
            // off.
            double totalRunTimes = 0;
            List<RestTimeInfo> restTimes = new List<RestTimeInfo>();
            var machineTimes = times.Where(q => q.MachineId == machineProgramNo.machineId);//当前机床时间状态
            // These are this machine's merged rests within [stime, endtime]; rest entries of other
            // machines are ignored.
            var todayRestSeconds = GetMachineRestSeconds(machineTimes, stime, endtime).ToList();//当天的休息时间
            foreach (var time in machineProgramNo.TimeRanges)//遍历有效运行时间(一个程序号可能跑几个时间段)
            {
                totalRunTimes = totalRunTimes + time.EndTime.Subtract(time.StartTime).TotalSeconds;

                foreach (var dt in todayRestSeconds)//拿出休息时间与程序运行时间段比较是否存在重叠
                {
                    // A rest that only touches a range at a boundary adds nothing.
                    if (time.StartTime >= dt.EndTime)//程序开始时间大于等于休息结束时间，跳过
                        continue;
                    else if(time.EndTime<=dt.StartTime)//程序结束时间小于等于休息开始时间，跳过
                        continue;

                    // The branches are tried in order, and each adds just the overlap: a rest over
                    // the range start gives [range start, rest end], a rest inside the range is
                    // kept whole, a rest over the range end gives [rest start, range end], and a
                    // rest covering the range gives the whole range.
                    if (dt.StartTime <= time.StartTime && dt.EndTime <= time.EndTime && dt.EndTime >= time.StartTime)//休息开始时间小于等于程序开始时间,休息结束时间大于等于程序开始时间,休息结束时间小于等于程序结束时间
                    {
                        restTimes.Add(new RestTimeInfo(stime, time.StartTime, dt.EndTime));
                    }
                    else if (dt.StartTime >= time.StartTime && dt.EndTime <= time.EndTime)//休息开始时间大于等于程序开始时间,休息结束时间小于等于程序结束时间
                    {
                        restTimes.Add(new RestTimeInfo(stime, dt.StartTime, dt.EndTime));
                    }
                    else if (dt.StartTime >= time.StartTime && dt.EndTime >= time.EndTime && dt.StartTime <= time.EndTime)//休息开始时间大于等于程序开始时间,休息结束时间大于等于程序结束时间，休息开始时间小于等于程序结束时间
                    {
                        restTimes.Add(new RestTimeInfo(stime, dt.StartTime, time.EndTime));
                    }
                    else if (dt.StartTime <= time.StartTime && dt.EndTime >= time.EndTime)//休息开始时间小于等于程序开始时间，休息结束时间大于等于程序结束时间
                    {
                        restTimes.Add(new RestTimeInfo(stime, time.StartTime, time.EndTime));
                    }
                }
            }
            // Distinct drops duplicate overlaps as RestTimeInfo equality defines them before their
            // seconds are summed.
            var totalRestTimes = restTimes.Distinct().Sum(restTime => restTime.EndTime.Subtract(restTime.StartTime).TotalSeconds);
            // Example: range 08:00–12:00 with rest 10:00–10:30 gives 14400 − 1800 = 12600 seconds
            // of run time, returned through the ref parameter, while the overlaps themselves are
            // the return value.
            runTimes = totalRunTimes - totalRestTimes;
            return restTimes;
        }


    }
}
