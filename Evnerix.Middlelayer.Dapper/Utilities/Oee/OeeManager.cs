/*
 * Computes OEE figures (availability, performance and quality, in percent) for a set of machines
 * over a time window. Running time comes from machine status slices, and planned time comes from
 * the rest-time data for each machine. GetOeeByTime also works out performance and quality from
 * production reports. GetOeeByTimeTwo sums only the run and planned time from raw slices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.Types;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Dapper.Utilities.Slice;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Share.Models;
using Evnerix.Middlelayer.Share.Utilities;

namespace Evnerix.Middlelayer.Dapper.Utilities.Oee
{
    public class OeeManager
    {

        public static OeeDetailEntity GetOeeByTime(DateTime dtStart, DateTime dtEnd, IEnumerable<CncSliceSate> sliceSates, IEnumerable<int> machineIds, IEnumerable<ProductReport> reports, IEnumerable<MachineRestInfo> times)
        {
            double run = 0;
            double sum = 0;
            double availability = 0;
            double performance = 100;
            double quality = 100;
            // A window that reaches into the future is cut back to now, so time that has not
            // happened yet is not counted as planned.
            if (dtEnd > DateTime.Now)
            {
                dtEnd = DateTime.Now;
            }
            // The cutting time of all machines is summed into run, while sum holds their combined
            // planned time. For example, a run of 3600 against a sum of 7200 gives an availability
            // of 50.
            var machineStatuss = SliceManager.GetMachineStatusHold(machineIds, dtStart, dtEnd, sliceSates);
            if (machineStatuss != null && machineStatuss.Any())
            {
                foreach (var machineStatuse in machineStatuss)
                {
                    if (machineStatuse.Status == MachineRunningStatus.In_the_cutting)
                    {
                        run += machineStatuse.TimeSpan;
                    }
                }
            }

            foreach (var machineId in machineIds)
            {
                RestTimeManager.GetNewRun(machineId, dtStart, dtEnd, times);
                sum += RestTimeManager.GetNewRun(machineId, dtStart, dtEnd, times);
            }
            // A sum of zero leaves availability at 0, which avoids a division by zero.
            if (sum > 0)
            {
                availability = run / sum * 100;
            }
            // With no reports, performance and quality keep their starting value of 100.
            if (reports != null && reports.Any())
            {
                double nums = 0;
                double actual = 0, nok = 0;
                foreach (var report in reports)
                {
                    actual += report.ActualOutput;
                    nok += report.NokNumber;
                    var startTime = UnixTimeHelper.ConvertStringDateTime(report.StartTime.ToString());
                    var endTime = UnixTimeHelper.ConvertStringDateTime(report.EndTime.ToString());
                    double awaitFor = 0;

                    IList<MachineStatusTime> reportStatuses = SliceManager.GetMachineStatusHold(machineIds, startTime, endTime, sliceSates);
                    if (reportStatuses != null)
                    {
                        // Takes the TimeSpan of the first cutting entry in the report window, or 0
                        // when there is none.
                        awaitFor = reportStatuses.Where(q => q.Status == MachineRunningStatus.In_the_cutting).Select(q => q.TimeSpan).FirstOrDefault();
                    }
                    if (awaitFor <= 0)
                    {
                        // Without a cutting time, the length of the whole report window is used
                        // instead.
                        awaitFor = (report.EndTime - report.StartTime);
                    }
                    // Adds the ideal part count for this report. A report with a CycleTime of 0
                    // adds nothing.
                    nums += report.CycleTime == 0 ? 0 : awaitFor / report.CycleTime;

                }
                // For example, 3600 seconds at a CycleTime of 60 gives an ideal count of 60. With
                // 50 good parts and 4 NOK parts, performance is 54 / 60 = 90 and quality is 50 /
                // 54 ≈ 92.6.
                performance = nums <= 0 ? 0 : (actual + nok) / nums * 100;
                quality = (actual + nok) <= 0 ? 0 : (actual / (actual + nok)) * 100;
            }
            return new OeeDetailEntity(availability, performance, quality)
            {
                Run = run,
                Sum = sum,
            };
        }

        /// <summary>
        /// Takes availability as 0 and performance and quality as 100, and does not compute them.
        /// Only Run and Sum carry measured values.
        /// </summary>
        public static OeeDetailEntity GetOeeByTimeTwo(DateTime dtStart, DateTime dtEnd, IEnumerable<CncSliceSate> sliceSates, IEnumerable<int> machineIds, IEnumerable<ProductReport> reports, IEnumerable<MachineRestInfo> times)
        {
            double run = 0;
            double sum = 0;
            double availability = 0;
            double performance = 100;
            double quality = 100;
            if (dtEnd > DateTime.Now)
            {
                dtEnd = DateTime.Now;
            }
            foreach (var sliceSate in sliceSates)
            {
                var machineStatus = new MachineStatusHold
                                    {
                                        machine_status = sliceSate.Status,
                                        time_span = (sliceSate.EndTime - sliceSate.StartTime).TotalSeconds,
                                        start_time = (int)sliceSate.StartTime.ConvertDataTimeLong(),
                                        end_time = (int)sliceSate.EndTime.ConvertDataTimeLong()
                                    };
                // Each slice is clipped to the window in ConvertDataTimeLong units. A slice from
                // 08:00 to 10:00 with the window starting at 09:00 counts as 09:00 to 10:00.
                // Slices are not filtered by the window beforehand.
                if (sliceSate.StartTime < dtStart)
                {
                    machineStatus.start_time = (int)dtStart.ConvertDataTimeLong();
                }
                if (sliceSate.EndTime > dtEnd)
                {
                    machineStatus.end_time = (int)dtEnd.ConvertDataTimeLong();
                }

                machineStatus.time_span = machineStatus.end_time - machineStatus.start_time;

                // Running matches the run field of the daily slice record.
                if (sliceSate.Status == (int)MachineRunningStatus.Running) run += machineStatus.time_span;
            }
            // As in GetOeeByTime, the planned time of each machine is added up to give sum.
            foreach (var machineId in machineIds)
            {
                sum += RestTimeManager.GetNewRun(machineId, dtStart, dtEnd, times);
            }

            return new OeeDetailEntity(availability, performance, quality)
            {
                Run = run,
                Sum = sum,
            };
        }

    }



}
