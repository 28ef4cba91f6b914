/*
 * Turns a machine's ordered production records into per-program time segments and then into
 * per-program yield summaries. GetProgramNosSync splits the records into runs of consecutive
 * program codes, while GetProgramNosSyncTwo pools each code's records into one group. Both chain
 * the segments so that each one starts where the previous one ended, and the async wrappers run
 * them on the thread pool. GetMachineProgramNos applies the first method per machine and collects
 * each program's time ranges. GetProductRoutesOEE takes ProgramYield segments and totals yield and
 * time per machine and program, scaled by beat settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Dapper.ResultData;
using Evnerix.Middlelayer.Share.Models;

namespace Evnerix.Middlelayer.Dapper.Utilities
{
    public class YieldMangaer
    {
        /// <summary>
        /// Sets GroupedId on the passed-in records, so the callers' objects are changed. An empty
        /// sequence throws at Last().
        /// </summary>
        public static IList<ProgramYield> GetProgramNosSync(IEnumerable<CncProduction> yields, string start, int machineId,int maxEndTime)
        {
            List<CncProduction> cncYields = new List<CncProduction>();
            List<CncProduction> yieldList = yields.ToList();
            int groupId = 0;
            // Each record takes the current id, and the id advances when the following record's
            // code differs. For codes A,A,B,A the loop gives ids 0,0,1 and leaves groupId at 2.
            for (int i = 0; i < yieldList.Count-1; i++)
            {
                var prev = yieldList[i];
                var next = yieldList[i+1];
                prev.GroupedId = groupId;
                if (prev.programCode != next.programCode)
                {
                    groupId++;
                }
                cncYields.Add(prev);
            }
            var last = yieldList.Last();
            if (cncYields.Any())
            {
                var prev = cncYields.Last();
                // Because groupId has already advanced for the change, a differing last record
                // gets groupId + 1 (3 in the A,A,B,A trace). This is still distinct from the
                // earlier ids. A single-record input skips this block and keeps whatever GroupedId
                // it already had.
                if (last.programCode != prev.programCode)
                {
                    last.GroupedId = groupId + 1;
                }
                else
                {
                    last.GroupedId = groupId;
                }
            }
            cncYields.Add(last);
            List<ProgramYield> programNos = new List<ProgramYield>();
            // The key also includes comment, so a run whose records carry different comments
            // becomes several groups. GroupBy keeps the order in which each group first appears,
            // which preserves the run order.
            var grouped = cncYields.GroupBy(p => new { p.GroupedId, p.machineID, p.comment, p.programCode}).Select(g => g).Where(q=>q.Key.machineID== machineId);
            int index = 1;
            string startTime = string.Empty;
            string endTime = string.Empty;
            foreach (var gr in grouped)
            {
                if (index == 1)
                {
                    startTime = start;
                }
                endTime =  gr.Max(q => q.dataTime).ToString("yyyy-MM-dd HH:mm:ss");
                // Count() re-runs the grouping query on every pass. The last group's end is
                // replaced by maxEndTime, converted from a Unix time to a string.
                if (index == grouped.Count())
                {
                    endTime = UnixTimeHelper.ConvertIntDateTime(maxEndTime);
                }
                ProgramYield programYield = new ProgramYield();
                programYield.startTime = startTime;
                programYield.endTime = endTime;
                programYield.machineId = machineId;
                programYield.programNo = gr.Key.programCode;
                programYield.yield = gr.ToList().Sum(m => m.yield);
                programYield.totaltime = gr.ToList().Sum(m => m.CycleTime);
                programYield.comment = gr.Key.comment;
                //计算平均加工时间
                if (programYield.yield != 0 && programYield.totaltime != 0)
                {
                    // Example: totaltime 300 over yield 4 gives an average of 75.
                    programYield.averagetime = Math.Round(programYield.totaltime / programYield.yield, 2);
                }
                else
                {
                    programYield.averagetime = 0;
                }
                // Chains the segments: the next group starts at this group's end, so only the
                // first group uses the start argument.
                startTime = programYield.endTime;
                programNos.Add(programYield);
                index++;
            }
            return programNos;
        }


        public static IList<ProgramYield> GetProgramNosSyncTwo(IEnumerable<CncProduction> yields, string start, int machineId, int maxEndTime)
        {
            List<CncProduction> cncYields = new List<CncProduction>();
            List<CncProduction> yieldList = yields.ToList();

            int groupId = 0;

            // Each distinct code, in order of first appearance, gets one group id that covers all
            // of its records, however they are interleaved. The result is that cncYields is
            // reordered by program.
            List<string> yieldPrograms = yieldList.Select(f => f.programCode).Distinct().ToList();

            for (int i=0;i< yieldPrograms.Count();i++)
            {
                for (int j = 0; j < yieldList.Count; j++)
                {
                    var next = yieldList[j];
                    if (yieldList[j].programCode == yieldPrograms[i])
                    {
                        next.GroupedId = groupId;
                        cncYields.Add(next);
                    }
                }
                groupId++;
            }

            List<ProgramYield> programNos = new List<ProgramYield>();
            // comment is not part of this key, so all records of one code form a single group.
            var grouped = cncYields.GroupBy(p => new { p.GroupedId, p.machineID, p.programCode }).Select(g => g).Where(q => q.Key.machineID == machineId);
            int index = 1;
            string startTime = string.Empty;
            string endTime = string.Empty;
            foreach (var gr in grouped)
            {
                if (index == 1)
                {
                    startTime = start;
                }
                // Groups here are not contiguous in time, so one group's latest dataTime can fall
                // before an earlier group's end. The chained start times follow group order, not
                // time order.
                endTime = gr.Max(q => q.dataTime).ToString("yyyy-MM-dd HH:mm:ss");
                if (index == grouped.Count())
                {
                    endTime = UnixTimeHelper.ConvertIntDateTime(maxEndTime);
                }
                ProgramYield programYield = new ProgramYield();
                programYield.startTime = startTime;
                programYield.endTime = endTime;
                programYield.machineId = machineId;
                programYield.programNo = gr.Key.programCode;
                programYield.yield = gr.ToList().Sum(m => m.yield);
                programYield.totaltime = gr.ToList().Sum(m => m.CycleTime);
                //计算平均加工时间
                if (programYield.yield != 0 && programYield.totaltime != 0)
                {
                    programYield.averagetime = Math.Round(programYield.totaltime / programYield.yield, 2);
                }
                else
                {
                    programYield.averagetime = 0;
                }
                startTime = programYield.endTime;
                programNos.Add(programYield);
                index++;
            }
            return programNos;
        }

        public static async Task<IList<ProgramYield>> GetProgramNos(IEnumerable<CncProduction> yields, string start, int machineId, int maxEndTime)
        {
            // Runs the synchronous grouping on a thread-pool thread. Exceptions such as the
            // empty-input one surface when the task is awaited.
            return await Task.Run(() =>
            {
                return GetProgramNosSync(yields, start, machineId, maxEndTime);
            });
        }

        /// <summary>
        /// Same wrapping as GetProgramNos, but for the pooled-by-code variant.
        /// </summary>
        public static async Task<IList<ProgramYield>> GetProgramNosTwo(IEnumerable<CncProduction> yields, string start, int machineId, int maxEndTime)
        {
            return await Task.Run(() =>
            {
                return GetProgramNosSyncTwo(yields, start, machineId, maxEndTime);
            });
        }

        /// <summary>
        /// Every machine's first segment starts at the same start argument, and every machine's
        /// last segment ends at the same maxEndTime.
        /// </summary>
        public static IList<MachineProgramNo> GetMachineProgramNos(IEnumerable<CncProduction> yields, string start, IEnumerable<int> machineIds,int maxEndTime)
        {
            List<ProgramYield> programNos = new List<ProgramYield>();
            foreach (var machineId in machineIds)
            {
                var machineYieldRecords = yields.Where(q => q.machineID == machineId).ToList();
                if (machineYieldRecords.Any())
                {
                    // Blocks on the task with Result, so a failure arrives wrapped in an
                    // AggregateException.
                    IList<ProgramYield> result =  GetProgramNos(machineYieldRecords, start, machineId,maxEndTime).Result;
                    programNos.AddRange(result);
                }
            }
            List<MachineProgramNo> ret = new List<MachineProgramNo>();
            foreach (var programNo in programNos)
            {
                // Merges segments by machine and program code. A program that ran several times on
                // one machine gets one entry with a TimeRange per run, kept in segment order.
                var exist = ret.FirstOrDefault(q => q.machineId == programNo.machineId && q.programNo == programNo.programNo);
                if (exist == null)
                {
                    ret.Add(new MachineProgramNo
                    {
                        machineId = programNo.machineId,
                        programNo = programNo.programNo,
                        TimeRanges =
                            new List<TimeRange>
                            {
                                new TimeRange(programNo.startTime.ToDateTime(), programNo.endTime.ToDateTime())
                            }
                    });
                }
                else
                {
                    exist.TimeRanges.Add(new TimeRange(programNo.startTime.ToDateTime(), programNo.endTime.ToDateTime()));
                }
            }
            return ret;
        }


        /// <summary>
        /// For each machine and program, yields are scaled by the matching beat's yieldrate. The
        /// average time, however, uses the unscaled yield. Example: a segment with yield 10 and
        /// yieldrate 2 plus a segment with yield 5 and no beat give yield 25, and with times 150
        /// and 75 an average of 225 / 15 = 15.
        /// </summary>
        public static IList<MachineYield> GetProductRoutesOEE(IList<ProgramYield> programs,IEnumerable<BeatSetInfo> beats, IEnumerable<MachineRestInfo> times, int companyId, int projectId)
        {
            List<MachineYield> machineYields = new List<MachineYield>();
            // A null beats list becomes empty, so every lookup misses, yieldrate falls back to 1,
            // and names stay empty.
            if (beats == null) 
            {
                beats = new List<BeatSetInfo>();
            }
            //按照机床分组
            foreach (var machinId in programs.Select(m => m.machineId).Distinct())
            {
                //按照程序号分组
                foreach (var programNo in programs.Where(q => q.machineId == machinId).Select(m => m.programNo).Distinct())
                {
                    MachineYield machineYield = new MachineYield
                    {
                        machine_id = machinId,
                        program_code = programNo,
                        product_name = "",
                        route_name = "",
                    };
                    double scaledYield = 0;
                    double totaltime = 0;
                    double rawYield = 0;

                    //先获取产品名称和工艺流程名称
                    foreach (var program in programs.Where(q => q.programNo == programNo && q.machineId == machinId))
                    {
                        //开始时间和结束时间
                        DateTime start = program.startTime.ToDateTime();
                        DateTime end = program.endTime.ToDateTime();
                        // A beat matches on machine, on process_number equal to the program code,
                        // and on a validity window that contains the segment's end time. The first
                        // such beat wins.
                        BeatSetInfo beatInfo = beats.FirstOrDefault(q => q.machineID == machinId && q.process_number == programNo && q.start_time <= end && q.end_time >= end);
                        if (!string.IsNullOrWhiteSpace(program.comment))
                        {
                            var str = program.comment.Split('/');
                            // Only a comment of exactly two slash-separated parts is used, read as
                            // drawing number then route number. Each such segment overwrites the
                            // names, so the last one processed decides them. A segment with no
                            // matching active beat in the project resets them to empty.
                            if (str.Length == 2)
                            {
                                var beatInfoPro = beats.FirstOrDefault(q => q.route_number == str[1].ToStr() && q.drawing_number == str[0].ToStr() && q.start_time <= end && q.end_time >= end && q.status == 1&& q.projectID ==projectId);
                                machineYield.product_name = beatInfoPro?.product_name_text??"";
                                machineYield.route_name = beatInfoPro?.route_name??"";
                            }
                        }
                        int yield = program.yield*(beatInfo?.yieldrate??1);
                        scaledYield += yield;
                        //计算时间
                        totaltime += program.totaltime;
                        rawYield += program.yield;
                    }
                    // The scaled total is stored as an int, while totaltime keeps the unscaled sum
                    // of segment times.
                    machineYield.yield = (int)scaledYield;
                    machineYield.averagetime = rawYield != 0 ? Math.Round(totaltime / rawYield, 2) : 0;
                    machineYield.totaltime = totaltime;
                    machineYields.Add(machineYield);
                }
            }
            return machineYields;
        }
    }
}
