/*
 * Builds display labels for KPI reporting periods and works out the start date of a lookback
 * window for each period kind. GetCycleDate steps back a fixed span per kind, snaps some kinds to
 * the first of the month through FirstDayMoth, and clamps to January 1 of the input year when the
 * window reaches the prior year.
 */
using Evnerix.Middlelayer.Share.ModuleEnum;
using System;

namespace Evnerix.Middlelayer.Common.Helpers
{
    public class KpiCycleEnumHelper
    {
        /// <summary>
         /// 获取周期的文本
         /// </summary>
         /// <param name="KpiCycle"></param>
         /// <param name="Quater"></param>
         /// <param name="Week"></param>
         /// <param name="cDate"></param>
         /// <returns></returns>
        public static string CycleTypeText(KpiCycleEnum KpiCycle, int Quater, int Week ,DateTime cDate)
        {
            // Any enum value not matched below leaves the label empty.
            string CycleTypeText = string.Empty;
            switch (KpiCycle)
            {
                case KpiCycleEnum.Year:
                    CycleTypeText = cDate.Year.ToString();
                    break;
                case KpiCycleEnum.Quarter:
                    // The quarter number comes from the caller, not from cDate: year 2024 with
                    // Quater 3 gives "2024Q3".
                    CycleTypeText = cDate.Year.ToString() + "Q" + Quater;
                    break;
                case KpiCycleEnum.Month:
                    // The month is not zero-padded, so March 2024 gives "2024-3".
                    CycleTypeText = cDate.Year.ToString() + "-" + cDate.Month.ToString();
                    break;
                case KpiCycleEnum.Week:
                    CycleTypeText = cDate.Year.ToString() + "W" + Week;
                    break;
                case KpiCycleEnum.Day:
                    CycleTypeText = cDate.ToString("yyyy-MM-dd");
                    break;
            }
            return CycleTypeText;
        }

        /// <summary>
        /// 获取统计开始时间
        /// </summary>
        /// <param name="kpiCycleEnum"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime GetCycleDate(KpiCycleEnum kpiCycleEnum, DateTime date)
        {
            // MinValue stands for "no date given" and is replaced by the local current time.
            if (date == DateTime.MinValue) date = DateTime.Now;
            DateTime returnTime = date;
            // Subtracting this from date lands on January 1 and keeps the time of day, e.g. March
            // 10 has DayOfYear 70, minus 69 days.
            int DayPassThisYear = date.DayOfYear - 1;
            switch (kpiCycleEnum)
            {
                case KpiCycleEnum.Year:
                    // Year gets no month snap and no clamp.
                    returnTime = date.AddYears(-5);
                    break;
                case KpiCycleEnum.Quarter:
                    returnTime = date.AddYears(-2);
                    returnTime = FirstDayMoth(returnTime);
                    // Two years back is always an earlier year, so Quarter always ends on January
                    // 1 of date's year.
                    if (date.Year > returnTime.Year)
                        returnTime = date.AddDays(-DayPassThisYear);
                    break;
                case KpiCycleEnum.Month:
                    returnTime = date.AddYears(-1);
                    returnTime = FirstDayMoth(returnTime);
                    if (date.Year > returnTime.Year)
                        returnTime = date.AddDays(-DayPassThisYear);
                    break;
                case KpiCycleEnum.Week:
                    // For 2024-06-15, 119 days back is 2024-02-17, snapped to 2024-02-01; from
                    // 2024-03-10 it reaches 2023, so the clamp gives 2024-01-01.
                    returnTime = date.AddDays(-119);
                    returnTime = FirstDayMoth(returnTime);
                    if (date.Year > returnTime.Year)
                        returnTime = date.AddDays(-DayPassThisYear);
                    break;
                case KpiCycleEnum.Day:
                    returnTime = date.AddMonths(-1);
                    if (date.Year > returnTime.Year)
                        returnTime = date.AddDays(-DayPassThisYear);
                    break;
            }
            return returnTime;
        }
        #region 某月第一天和最后一天
        /// <summary>
        /// 本月第一天
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static DateTime FirstDayMoth(DateTime datetime)
        { 
            // Moves back Day-1 days and drops the time: 2024-05-17 14:00 becomes 2024-05-01 00:00.
            return datetime.AddDays(1-datetime.Day).Date;
        }
        #endregion
    }
}
