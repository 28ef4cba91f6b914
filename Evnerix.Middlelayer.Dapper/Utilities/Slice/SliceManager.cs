/*
 * Turns machine status slices, which are timed spans each tagged with a status, into time totals,
 * percentages and chart data for a requested window. Each builder loads slices through
 * SliceSateRepository or takes them from the caller. It clips each slice to the window and
 * converts the ends to Unix seconds. It then adds the clipped length into per-status counters
 * through one of the two Increase overloads. The counters are finally shaped into
 * MachineStatusTime lists, canvas/Pareto results or MachineSateCount percentages and hours. Slices
 * of all given machines share one set of counters, except in the canvas builders, which reset
 * their counters for each machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Redis;
using Evnerix.Middlelayer.Share.Models;
using Evnerix.Middlelayer.Share.Models.Cnc;

namespace Evnerix.Middlelayer.Dapper.Utilities.Slice
{
    public class SliceManager
    {
        /// <summary>
        /// Sums the time that the given machines spent in each of five statuses within [dtStart,
        /// dtEnd] and returns null when no slice overlaps the window. The totals of all machines
        /// are pooled together, not kept per machine.
        /// </summary>
        public static IList<MachineStatusTime> GetMachineStatusHold(IEnumerable<int> machineIds, DateTime dtStart, DateTime dtEnd, IEnumerable<CncSliceSate> sliceSates)
        {
            IList<MachineStatusTime> list_mst = new List<MachineStatusTime>();

            // Per-status totals in seconds. Increase fills them through ref parameters.
            double shutdown = 0;//关机
            double running = 0;//运行
            double debugging = 0;//调试
            double free = 0;//空闲
            double fault = 0;//报警

            // The four OR branches keep slices that lie inside the window, cross its start, cross
            // its end or cover it whole. A slice that ends exactly at dtStart, or starts exactly
            // at dtEnd, is left out.
            var list_css = sliceSates.Where(q => machineIds.Contains(q.MachineID) && ((q.StartTime >= dtStart && q.EndTime <= dtEnd) || (q.StartTime < dtStart && q.EndTime > dtStart && q.EndTime <= dtEnd) || q.StartTime >= dtStart && q.StartTime < dtEnd && q.EndTime > dtEnd || q.StartTime < dtStart && q.EndTime > dtEnd)).ToList();

            // Callers must handle this null. GetRunTime checks for it.
            if (!list_css.Any()) return null;
            foreach (var css in list_css)
            {
                var item = new MachineStatusHold
                {
                    machine_status = css.Status,
                    start_time = (int)UnixTimeHelper.ConvertDataTimeLong(css.StartTime),
                    end_time = (int)UnixTimeHelper.ConvertDataTimeLong(css.EndTime)
                };
                // Clipping to the window. For a window 08:00–10:00 and a Running slice
                // 07:30–08:45, the start moves to 08:00, so time_span is 2700 s and only that is
                // added to running.
                if (css.StartTime < dtStart)
                    item.start_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtStart);

                if (css.EndTime > dtEnd)
                    item.end_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtEnd);

                item.time_span = item.end_time - item.start_time;

                // This is the public overload. It drops zero or negative spans, and any status
                // outside the five listed, such as ChangeDebugging.
                Increase(css.Status, item.time_span, ref shutdown, ref running, ref debugging, ref free, ref fault);
            }
            // The result always has exactly these five entries, in this order, even when some
            // totals are 0.
            list_mst.Add(new MachineStatusTime() { Status = MachineRunningStatus.Shutdown, TimeSpan = shutdown });
            list_mst.Add(new MachineStatusTime() { Status = MachineRunningStatus.Running, TimeSpan = running });
            list_mst.Add(new MachineStatusTime() { Status = MachineRunningStatus.Debugging, TimeSpan = debugging });
            list_mst.Add(new MachineStatusTime() { Status = MachineRunningStatus.Free, TimeSpan = free });
            list_mst.Add(new MachineStatusTime() { Status = MachineRunningStatus.Fault, TimeSpan = fault });
            return list_mst;
        }

        /// <summary>
        /// 计算运行status下的对应时段内开机时间
        /// </summary>
        /// <param name="status"></param>
        /// <param name="value"></param>
        /// <param name="shutdown"></param>
        /// <param name="running"></param>
        /// <param name="debugging"></param>
        /// <param name="free"></param>
        /// <param name="fault"></param>
        public static void Increase(int status, double value, ref double shutdown, ref double running, ref double debugging, ref double free, ref double fault)
        {
            if (value <= 0) return;

            switch (status)
            {
                case (int)MachineRunningStatus.Shutdown:
                    shutdown += value;
                    break;
                case (int)MachineRunningStatus.Running:
                    running += value;
                    break;
                case (int)MachineRunningStatus.Debugging:
                    debugging += value;
                    break;
                case (int)MachineRunningStatus.Free:
                    free += value;
                    break;
                case (int)MachineRunningStatus.Fault:
                    fault += value;
                    break;
            }
        }

        /// <summary>
        /// 获取对应机床时段内运行时间
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="sliceSates"></param>
        /// <param name="machineIds"></param>
        /// <returns></returns>
        public static double GetRunTime(DateTime dtStart, DateTime dtEnd, IEnumerable<CncSliceSate> sliceSates, IEnumerable<int> machineIds)
        {
            double runTime = 0;

            // Capping dtEnd at the current time means the clipping in GetMachineStatusHold never
            // stretches a slice toward a future window end.
            if (dtEnd > DateTime.Now)
                dtEnd = DateTime.Now;

            var _machineStatusHold = GetMachineStatusHold(machineIds, dtStart, dtEnd, sliceSates);

            if (_machineStatusHold != null && _machineStatusHold.Any())
            {
                foreach (var item in _machineStatusHold)
                {
                    if (item.Status == MachineRunningStatus.Running)
                    {
                        runTime += item.TimeSpan;
                    }
                }
            }

            return runTime;
        }

        /// <summary>
        /// 获取换产调试时间得到修换时间
        /// </summary>
        /// <param name="status"></param>
        /// <param name="programTimes"></param>
        /// <param name="sliceSates"></param>
        /// <param name="times"></param>
        /// <returns></returns>
        public static double GetResetTimesBySlice(int status, IEnumerable<TimeRange> programTimes, IEnumerable<CncSliceSate> sliceSates, IEnumerable<RestTimeInfo> times)
        {
            double totalSecond = 0;
            double restTimeSecond = 0;

            foreach (var timeRange in programTimes)
            {
                // This uses the same four-way overlap test as GetMachineStatusHold, applied to the
                // current program range instead of a fixed window.
                var statusSlices = sliceSates.Where(q => q.Status == status && ((q.StartTime >= timeRange.StartTime && q.EndTime <= timeRange.EndTime) || (q.StartTime < timeRange.StartTime && q.EndTime > timeRange.StartTime && q.EndTime <= timeRange.EndTime) || q.StartTime >= timeRange.StartTime && q.StartTime < timeRange.EndTime && q.EndTime > timeRange.EndTime || q.StartTime < timeRange.StartTime && q.EndTime > timeRange.EndTime)).ToList();

                foreach (var item in statusSlices)
                {
                    var mStart = item.StartTime;
                    var mEnd = item.EndTime;
                    // The clip is only applied when the range boundary falls inside the slice. The
                    // end check uses the already clipped mStart.
                    if (timeRange.StartTime >= mStart && timeRange.StartTime <= mEnd)//开始时间点在【换产准备】内,开始时间修改为系统时间
                        mStart = timeRange.StartTime;
                    if (timeRange.EndTime >= mStart && timeRange.EndTime <= mEnd)//结束时间点在【换产准备】内
                        mEnd = timeRange.EndTime;

                    // Example: for a range 09:00–11:00 and a slice 08:00–10:00, mStart becomes
                    // 09:00 and mEnd stays 10:00, which adds 3600 s.
                    totalSecond += (mEnd.Subtract(mStart)).TotalSeconds;

                    if (times != null && times.Any())
                    {
                        foreach (var timeOut in times)
                        {
                            // Each rest period is compared with the clipped slice [mStart, mEnd].
                            // Only the first matching branch counts, and a rest period wholly
                            // before or after the slice matches none and adds 0.
                            double overNumSecond = 0;
                            if (timeOut.StartTime >= mStart && timeOut.EndTime > mEnd && timeOut.StartTime <= mEnd)//时间段正好在节假日开始之前
                            {
                                // The rest starts inside the slice and runs past its end. With the
                                // slice 09:00–10:00 and a rest of 09:30–12:00, this is 1800 s, so
                                // the slice contributes 3600 − 1800.
                                overNumSecond = (mEnd.Subtract(timeOut.StartTime)).TotalSeconds;
                            }
                            else if (timeOut.StartTime >= mStart && timeOut.EndTime <= mEnd)//时间段在节假日内
                            {
                                overNumSecond = (timeOut.EndTime.Subtract(timeOut.StartTime)).TotalSeconds;
                            }
                            else if (timeOut.StartTime <= mStart && timeOut.EndTime >= mEnd)//节假日大于此时间段,返回节假日时间
                            {
                                // The rest covers the whole slice, so all of the slice's seconds
                                // are taken off.
                                overNumSecond = (mEnd.Subtract(mStart)).TotalSeconds;
                            }
                            else if (timeOut.EndTime >= mStart && timeOut.EndTime <= mEnd && timeOut.StartTime < mStart)//节假日在时间段开始之前开始,在时间段内结束
                            {
                                overNumSecond = (timeOut.EndTime.Subtract(mStart)).TotalSeconds;
                            }
                            restTimeSecond += overNumSecond;
                        }
                    }
                }
            }
            // The rest seconds are gathered separately and taken off only once, at the end, so the
            // total can only drop below zero when a rest overlap is subtracted more than once.
            return totalSecond - restTimeSecond;
        }

        /// <summary>
        /// 新版本获取 从最终slice 表获取数据
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="machineIds"></param>
        /// <param name="machines"></param>
        /// <param name="companyId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static async Task<MachineCanvasParetoInfoResult> GetMachineSliceNew(DateTime dtStart, DateTime dtEnd, IEnumerable<int> machineIds, IEnumerable<MachineData> machines, int companyId, int projectId)
        {
            var machineCanvasPareto = new MachineCanvasParetoInfoResult()
            {
                startTime = dtStart.ToString("yyyy-MM-dd HH:mm:ss"),
                endTime = dtEnd.ToString("yyyy-MM-dd HH:mm:ss"),
                total_time_span = (dtEnd - dtStart).TotalSeconds
            };
            var sliceSateRepository = new SliceSateRepository(companyId, projectId);
            // The window is passed to the repository as "yyyy-MM-dd HH:mm:ss" strings. The
            // clipping below still limits each returned slice to the window.
            var sliceSates = await sliceSateRepository.GetCncSliceSatesAsync(machineIds, dtStart.ToString("yyyy-MM-dd HH:mm:ss"), dtEnd.ToString("yyyy-MM-dd HH:mm:ss"), StatusCategory.Default);
            if (sliceSates == null || !sliceSates.Any()) return machineCanvasPareto;

            var list_sliceSates = sliceSates.ToList();
            foreach (var machineId in machineIds)
            {
                // Machines are processed in machineIds order. Those without slices are skipped, so
                // canvas and pareto can hold fewer entries than machineIds.
                var sliceStatesMachineId = list_sliceSates.Where(q => q.MachineID == machineId).ToList();
                if (sliceStatesMachineId.Any())
                {
                    var machine = machines.FirstOrDefault(q => q.machine_id == machineId);
                    var machineTitle = machine != null ? machine.lastSectionTitle : "";
                    // These counters are reset for each machine. They are not shared across the
                    // loop.
                    double shutdown = 0, running = 0, debugging = 0, free = 0, fault = 0, changeDebugging = 0;
                    var canvas = new Canvas()
                    {
                        machineID = machineId,
                        t_start_time = $"{dtStart:yyyy-MM-dd}T{dtStart:HH:mm:ss}",
                        t_end_time = $"{dtEnd:yyyy-MM-dd}T{dtEnd:HH:mm:ss}",
                        machineTitle = machineTitle
                    };
                    foreach (var item in sliceStatesMachineId)
                    {
                        var item_hold = new MachineStatusHold
                        {
                            machine_status = item.Status,
                            workModeId = item.WordingModeId,
                            workMode = item.WordingName,
                            remark = item.Remark,
                            userName = item.UserName,
                            start_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.StartTime),
                            end_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.EndTime),
                        };
                        if (item.StartTime < dtStart)
                            item_hold.start_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtStart);
                        if (item.EndTime > dtEnd)
                            item_hold.end_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtEnd);
                        item_hold.time_span = item_hold.end_time - item_hold.start_time;

                        // Passing eight arguments selects the private overload. It also counts
                        // ChangeDebugging and adds spans of zero or below without skipping them.
                        SliceManager.Increase(item.Status, item_hold.time_span, ref shutdown, ref running, ref debugging, ref free, ref fault, ref changeDebugging);
                        canvas.list_msh.Add(item_hold);
                    }
                    // t_time_Span is the latest clipped slice end minus the window start, in
                    // seconds. Time after the last slice is not counted.
                    var end_time = canvas.list_msh.Max(q => q.end_time);
                    var start_time = UnixTimeHelper.ConvertDataTimeLong(dtStart);
                    canvas.t_time_Span = end_time - start_time;
                    machineCanvasPareto.canvas.Add(canvas);

                    var pareto = new Pareto
                    {
                        machineID = machineId,
                        machineTitle = machineTitle,
                        total = machineCanvasPareto.total_time_span,
                        listShutdownHoldTime =
                        {
                            new ShutdownHoldTime { factor = "shutdown", timeSpan = shutdown, factorName = "关机"},
                            new ShutdownHoldTime { factor = "running",timeSpan = running, factorName ="运行" },
                            new ShutdownHoldTime { factor = "debugging", timeSpan = debugging, factorName = "手动/调试"},
                            new ShutdownHoldTime { factor = "free", timeSpan=free, factorName = "空闲"},
                            new ShutdownHoldTime {factor ="fault", timeSpan = fault, factorName = "报警"}
                        }
                    };
                    machineCanvasPareto.pareto.Add(pareto);
                }
            }
            return machineCanvasPareto;
        }

        /// <summary>
        /// 获取设备切片数据信息
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="machineIds"></param>
        /// <param name="machines"></param>
        /// <param name="companyId"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static async Task<MachineCanvas> GetMachineSlice(DateTime dtStart, DateTime dtEnd, IEnumerable<int> machineIds, IEnumerable<MachineData> machines, int companyId, int projectId)
        {
            MachineCanvas response = new MachineCanvas();
            var sliceSateRepository = new SliceSateRepository(companyId, projectId);

            var sliceSates = await sliceSateRepository.GetCncSliceSatesAsync(machineIds, dtStart.ToString("yyyy-MM-dd HH:mm:ss"), dtEnd.ToString("yyyy-MM-dd HH:mm:ss"), StatusCategory.Default);

            if (sliceSates == null || !sliceSates.Any()) return response;
            // The per-machine work runs on a thread-pool task that is awaited. The response object
            // is filled there and returned as the task's result.
            return await Task.Run(() =>
            {
                var startTime = $"{dtStart:yyyy-MM-dd}T{dtStart:HH:mm:ss}";
                var endTime = $"{dtEnd:yyyy-MM-dd}T{dtEnd:HH:mm:ss}";

                var list_sliceSates = sliceSates.ToList();
                foreach (var machineId in machineIds)
                {
                    var machine = machines.FirstOrDefault(q => q.machine_id == machineId);
                    // Machines missing from the machines list produce no canvas, even when they
                    // have slices.
                    if (machine == null) continue;
                    var sliceStatesMachineId = list_sliceSates.Where(q => q.MachineID == machineId).ToList();
                    if (sliceStatesMachineId.Any())
                    {
                        double shutdown = 0, running = 0, debugging = 0, free = 0, fault = 0, changeDebugging = 0;
                        var canvas = new Canvas()
                        {
                            machineID = machineId,
                            machineTitle = machine.lastSecondSectionTitle + "-" + machine.lastSectionTitle,
                            t_start_time = startTime,
                            t_end_time = endTime
                        };
                        foreach (var item in sliceStatesMachineId)
                        {
                            var item_hold = new MachineStatusHold
                            {
                                machine_status = item.Status,
                                workModeId = item.WordingModeId,
                                workMode = item.WordingName,
                                remark = item.Remark,
                                userName = item.UserName,
                                start_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.StartTime),
                                end_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.EndTime),
                            };
                            if (item.StartTime < dtStart)
                                item_hold.start_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtStart);
                            if (item.EndTime > dtEnd)
                                item_hold.end_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtEnd);
                            item_hold.time_span = item_hold.end_time - item_hold.start_time;

                            SliceManager.Increase(item.Status, item_hold.time_span, ref shutdown, ref running, ref debugging, ref free, ref fault, ref changeDebugging);
                            canvas.list_msh.Add(item_hold);
                        }
                        var end_time = canvas.list_msh.Max(q => q.end_time);
                        var start_time = UnixTimeHelper.ConvertDataTimeLong(dtStart);
                        canvas.t_time_Span = end_time - start_time;
                        // The percentage base is the sum of the five statuses, not the window
                        // length, and changeDebugging is left out of it. For shutdown 1800 s and
                        // running 5400 s, total is 7200, giving "25%" and "75%".
                        var total = shutdown + running + debugging + free + fault;
                        // A zero total yields "0%" for every status. The number is rounded to two
                        // decimals before "%" is appended.
                        canvas.slicesummary.Add(new Share.Models.Cnc.SliceSummary() { status = (int)MachineRunningStatus.Shutdown, percent = Math.Round(total == 0 ? 0 : shutdown / total * 100, 2) + "%" });
                        canvas.slicesummary.Add(new Share.Models.Cnc.SliceSummary() { status = (int)MachineRunningStatus.Running, percent = Math.Round(total == 0 ? 0 : running / total * 100, 2) + "%" });
                        canvas.slicesummary.Add(new Share.Models.Cnc.SliceSummary() { status = (int)MachineRunningStatus.Debugging, percent = Math.Round(total == 0 ? 0 : debugging / total * 100, 2) + "%" });
                        canvas.slicesummary.Add(new Share.Models.Cnc.SliceSummary() { status = (int)MachineRunningStatus.Free, percent = Math.Round(total == 0 ? 0 : free / total * 100, 2) + "%" });
                        canvas.slicesummary.Add(new Share.Models.Cnc.SliceSummary() { status = (int)MachineRunningStatus.Fault, percent = Math.Round(total == 0 ? 0 : fault / total * 100, 2) + "%" });
                        response.canvas.Add(canvas);
                    }
                }
                return response;
            });
        }

        /// <summary>
        /// 获取设备切片数据信息 
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="machineIds"></param>
        /// <param name="companyId"></param>
        /// <param name="projectId"></param>
        /// <param name="dateTime"></param>
        /// <param name="returnCategory">返回值类型 1 百分比  2 时间和百分比</param>
        /// <returns></returns>
        public static async Task<MachineCanvasDataInfo> GetMachineSlice(DateTime dtStart, DateTime dtEnd, IEnumerable<int> machineIds, int companyId, int projectId, string dateTime, int returnCategory = 1)
        {
            MachineCanvasDataInfo response = new MachineCanvasDataInfo();

            double shutdown = 0, running = 0, debugging = 0, free = 0, fault = 0, changeDebugging = 0;
            var sliceSateRepository = new SliceSateRepository(companyId, projectId);

            var sliceSates = await sliceSateRepository.GetCncSliceSatesAsync(machineIds, dtStart.ToString("yyyy-MM-dd HH:mm:ss"), dtEnd.ToString("yyyy-MM-dd HH:mm:ss"), StatusCategory.Default);

            // With no slices, every count is 0, and only data and datetime are set.
            if (sliceSates == null || !sliceSates.Any())
            {
                response.data = new MachineSateCount
                {
                    datetime = dateTime,
                    num1 = shutdown,
                    num2 = running,
                    num3 = debugging,
                    num4 = free,
                    num5 = fault,
                    num6 = changeDebugging
                };
                response.datetime = dateTime;
                return response;
            }

            var list_sliceSates = sliceSates.ToList();
            foreach (var machineId in machineIds)
            {
                var sliceStatesMachineId = list_sliceSates.Where(q => q.MachineID == machineId).ToList();
                if (sliceStatesMachineId.Any())
                {
                    foreach (var item in sliceStatesMachineId)
                    {
                        var item_hold = new MachineStatusHold
                        {
                            machine_status = item.Status,
                            time_span = (item.EndTime - item.StartTime).TotalSeconds,
                            start_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.StartTime),
                            end_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.EndTime)
                        };
                        if (item.StartTime < dtStart)
                            item_hold.start_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtStart);
                        if (item.EndTime > dtEnd)
                            item_hold.end_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtEnd);
                        item_hold.time_span = item_hold.end_time - item_hold.start_time;
                        // The private overload is used here, so ChangeDebugging time lands in
                        // num6.
                        SliceManager.Increase(item.Status, item_hold.time_span, ref shutdown, ref running, ref debugging, ref free, ref fault, ref changeDebugging);
                    }
                }
            }

            // The base is machine-time, not recorded slice time. For a one-hour window and 2
            // machines, total is 7200, and 3600 s of running gives num2 = 50.
            var total = (dtEnd - dtStart).TotalSeconds * machineIds.Count();
            // The denominator is 1 when dtEnd ≤ dtStart or no machines are given, which avoids
            // dividing by zero. In that case num1 is reported as 100.
            var denominator = total <= 0 ? 1 : total;
            // A returnCategory other than 1 or 2 leaves response.data as MachineCanvasDataInfo's
            // constructor sets it.
            if (returnCategory == 1)
            {
                response.data = new MachineSateCount
                {
                    datetime = dateTime,
                    num1 = (total <= 0 ? 100 : Math.Round(shutdown / denominator * 100, 2)),
                    num2 = Math.Round(running / denominator * 100, 2),
                    num3 = Math.Round(debugging / denominator * 100, 2),
                    num4 = Math.Round(free / denominator * 100, 2),
                    num5 = Math.Round(fault / denominator * 100, 2),
                    num6 = Math.Round(changeDebugging / denominator * 100, 2)
                };
            }
            else if (returnCategory == 2)
            {
                response.data = new MachineSateCount
                {
                    datetime = dateTime,
                    num1 = (total <= 0 ? 100 : Math.Round(shutdown / denominator * 100, 2)),
                    num2 = Math.Round(running / denominator * 100, 2),
                    num3 = Math.Round(debugging / denominator * 100, 2),
                    num4 = Math.Round(free / denominator * 100, 2),
                    num5 = Math.Round(fault / denominator * 100, 2),
                    num6 = Math.Round(changeDebugging / denominator * 100, 2),
                    hour1 = Math.Round(shutdown / 3600, 2),
                    hour2 = Math.Round(running / 3600, 2),
                    hour3 = Math.Round(debugging / 3600, 2),
                    hour4 = Math.Round(free / 3600, 2),
                    hour5 = Math.Round(fault / 3600, 2),
                    hour6 = Math.Round(changeDebugging / 3600, 2)
                };
            }

            response.datetime = dateTime;
            return response;
        }


        /// <summary>
        /// 按运行状态累加对应时长(含换产调试)
        /// </summary>
        /// <param name="status"></param>
        /// <param name="value"></param>
        /// <param name="shutdown"></param>
        /// <param name="running"></param>
        /// <param name="debugging"></param>
        /// <param name="free"></param>
        /// <param name="fault"></param>
        /// <param name="changeDebugging"></param>
        private static void Increase(int status, double value, ref double shutdown, ref double running, ref double debugging, ref double free, ref double fault, ref double changeDebugging)
        {
            switch (status)
            {
                case (int)MachineRunningStatus.Shutdown:
                    shutdown += value;
                    break;
                case (int)MachineRunningStatus.Running:
                    running += value;
                    break;
                case (int)MachineRunningStatus.Debugging:
                    debugging += value;
                    break;
                case (int)MachineRunningStatus.Free:
                    free += value;
                    break;
                case (int)MachineRunningStatus.Fault:
                    fault += value;
                    break;
                case (int)MachineRunningStatus.ChangeDebugging:
                    changeDebugging += value;
                    break;
            }
        }

        /// <summary>
        /// Adds up the run field of the daily slice rows for the listed machines. It returns 0 when
        /// none match. The unit of run is whatever the daily rows store.
        /// </summary>
        public static double GetMachineDayRunning(IEnumerable<int> machineIds, IEnumerable<CncDailySliceSate> sliceSates)
        {
            double result = 0;

            if (!sliceSates.Where(q => machineIds.Contains(q.machineID)).ToList().Any()) return 0;
            foreach (var item in sliceSates.Where(q => machineIds.Contains(q.machineID)))
            {
                result += item.run;
            }
            return result;
        }

        /// <summary>
        /// 设备运行数据信息Dto.
        /// MachineRunningInfoDto
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="machineIds"></param>
        /// <param name="companyId"></param>
        /// <param name="projectId"></param>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static async Task<MachineCanvasDataInfo> GetMachineRunningSlice(DateTime dtStart, DateTime dtEnd, IEnumerable<int> machineIds, int companyId, int projectId, string dateTime)
        {
            MachineCanvasDataInfo response = new MachineCanvasDataInfo();
            double grinding = 0, repair = 0, ungrinding = 0;
            var sliceSateRepository = new SliceSateRepository(companyId, projectId);

            var sliceSates = await sliceSateRepository.GetCncSliceSatesAsync(machineIds, dtStart.ToString("yyyy-MM-dd HH:mm:ss"), dtEnd.ToString("yyyy-MM-dd HH:mm:ss"), StatusCategory.HasGrinding);

            // With no slices, all three counts are 0 and the hour fields are not set.
            if (sliceSates == null || !sliceSates.Any())
            {
                response.data = new MachineSateCount
                {
                    datetime = dateTime,
                    num1 = grinding,
                    num2 = repair,
                    num3 = ungrinding
                };
                response.datetime = dateTime;
                return response;
            }

            var list_sliceSates = sliceSates.ToList();
            foreach (var machineId in machineIds)
            {
                var sliceStatesMachineId = list_sliceSates.Where(q => q.MachineID == machineId).ToList();
                if (sliceStatesMachineId.Any())
                {
                    foreach (var item in sliceStatesMachineId)
                    {
                        var item_hold = new MachineStatusHold
                        {
                            machine_status = item.Status,
                            time_span = (item.EndTime - item.StartTime).TotalSeconds,
                            start_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.StartTime),
                            end_time = (int)UnixTimeHelper.ConvertDataTimeLong(item.EndTime)
                        };
                        if (item.StartTime < dtStart)
                            item_hold.start_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtStart);
                        if (item.EndTime > dtEnd)
                            item_hold.end_time = (int)UnixTimeHelper.ConvertDataTimeLong(dtEnd);
                        item_hold.time_span = item_hold.end_time - item_hold.start_time;

                        // Statuses other than these three are clipped but not counted anywhere.
                        switch (item.Status)
                        {
                            case (int)MachineRunningStatus.Grinding:
                                grinding += item_hold.time_span;
                                break;
                            case (int)MachineRunningStatus.Repair:
                                repair += item_hold.time_span;
                                break;
                            case (int)MachineRunningStatus.UnGrinding:
                                ungrinding += item_hold.time_span;
                                break;
                        }
                    }
                }
            }

            // The base is the sum of the three buckets, not the window length. Grinding 5400 s and
            // repair 1800 s give 75% and 25%, hour1 of 1.5 and hour4 of 2.
            var total = grinding + repair + ungrinding;
            // The total can still be 0 when every returned slice has another status or a zero
            // length. Then num1 is reported as 100 and the rest as 0.
            var denominator = total <= 0 ? 1 : total;
            response.data = new MachineSateCount
            {
                datetime = dateTime,
                num1 = (total <= 0 ? 100 : Math.Round(grinding / denominator * 100, 2)),
                num2 = Math.Round(repair / denominator * 100, 2),
                num3 = Math.Round(ungrinding / denominator * 100, 2),
                hour1 = Math.Round(grinding / 3600, 2),
                hour2 = Math.Round(repair / 3600, 2),
                hour3 = Math.Round(ungrinding / 3600, 2),
                hour4 = Math.Round(total / 3600, 2)
            };
            response.datetime = dateTime;
            return response;
        }
    }
}
