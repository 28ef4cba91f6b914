/*
 * Summarises one day of machine-state slices into a single MachineCanvasDataInfo. GetMachineSlice
 * sums the shutdown, run, debug, free, fault and changeline values of every slice and turns the
 * sums into percentages, adding hour totals when returnCategory is 2. The dateTime string is
 * copied onto both the result and its data.
 */
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Share.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Dapper.Utilities.Slice
{
    public class DaySliceManager
    {


        public static MachineCanvasDataInfo GetMachineSlice(DateTime dtStart, DateTime dtEnd, IEnumerable<CncDailySliceSate> sliceSates, string dateTime, int returnCategory = 1)
        {
            MachineCanvasDataInfo ret = new MachineCanvasDataInfo();
            // num1 (shutdown) is 100 only for a day with no slices, which reports 100% in the
            // first category.
            double num1 = 100;
            double num2 = 0;
            double num3 = 0;
            double num4 = 0;
            double num5 = 0;
            double num6 = 0;
            // A null or empty sequence returns early with the default percentages, so no list is
            // built and no division is reached.
            if (sliceSates == null || !sliceSates.Any())
            {
                ret.data = new MachineSateCount { datetime = dateTime, num1 = num1, num2 = num2, num3 = num3, num5 = num5, num4 = num4, num6 = num6 };
                ret.datetime = dateTime;
                return ret;
            }
            var sliceSatesN = sliceSates.ToList();
            // Reset from the empty-day default so that the shutdown sum starts from zero like the
            // other five.
            num1 = 0;
            foreach (var state in sliceSatesN)
            {
                num1 += state.shutdown;
                num2 += state.run;
                num3 += state.debug;
                num4 += state.free;
                num5 += state.fault;
                num6 += state.changeline;
            }
            // changeline is left out of the denominator, so num6 is a share of the other five
            // states' total and not part of a 100% split. Example: shutdown 30, run 60, free 10
            // and changeline 20 give sumtime 100, num1 30, num2 60, num4 10 and num6 20.
            double sumtime = num1 + num2 + num3 + num4 + num5;
            if (returnCategory == 1)
            {
                ret.data = new MachineSateCount
                {
                    datetime = dateTime,
                    num1 = sumtime <= 0 ? 100 : Math.Round(num1 / sumtime * 100, 2),
                    num2 = sumtime <= 0 ? 0 : Math.Round(num2 / sumtime * 100, 2),
                    num3 = sumtime <= 0 ? 0 : Math.Round(num3 / sumtime * 100, 2),
                    num4 = sumtime <= 0 ? 0 : Math.Round(num4 / sumtime * 100, 2),
                    num5 = sumtime <= 0 ? 0 : Math.Round(num5 / sumtime * 100, 2),
                    num6 = sumtime <= 0 ? 0 : Math.Round(num6 / sumtime * 100, 2),
                };
            }
            else if (returnCategory == 2)
            {
                // Same percentages as category 1, plus each raw sum divided by 3600 and rounded to
                // two places, so 7200 becomes 2 hours. A non-positive sumtime zeroes every hour
                // field.
                ret.data = new MachineSateCount
                {
                    datetime = dateTime,
                    num1 = sumtime <= 0 ? 100 : Math.Round(num1 / sumtime * 100, 2),
                    num2 = sumtime <= 0 ? 0 : Math.Round(num2 / sumtime * 100, 2),
                    num3 = sumtime <= 0 ? 0 : Math.Round(num3 / sumtime * 100, 2),
                    num4 = sumtime <= 0 ? 0 : Math.Round(num4 / sumtime * 100, 2),
                    num5 = sumtime <= 0 ? 0 : Math.Round(num5 / sumtime * 100, 2),
                    num6 = sumtime <= 0 ? 0 : Math.Round(num6 / sumtime * 100, 2),
                    hour1 = sumtime <= 0 ? 0 : Math.Round(num1 / (60 * 60), 2),
                    hour2 = sumtime <= 0 ? 0 : Math.Round(num2 / (60 * 60), 2),
                    hour3 = sumtime <= 0 ? 0 : Math.Round(num3 / (60 * 60), 2),
                    hour4 = sumtime <= 0 ? 0 : Math.Round(num4 / (60 * 60), 2),
                    hour5 = sumtime <= 0 ? 0 : Math.Round(num5 / (60 * 60), 2),
                    hour6 = sumtime <= 0 ? 0 : Math.Round(num6 / (60 * 60), 2),
                };
            }
            // For a returnCategory other than 1 or 2, data is not assigned here and only datetime
            // is set.
            ret.datetime = dateTime;
            return ret;
        }
    }
}
