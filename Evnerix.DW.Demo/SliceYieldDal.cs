/*
 * Totals machine state slices into per-machine seconds for each status, by day or by hour, and
 * writes the totals to a second database. GetSliceSateDataByTime is the main entry point, and its
 * timeType argument picks the daily or the hourly path. The daily path keeps its place in a Redis
 * hash named by CommonInfo.RedisNowDate. Each field of that hash is a short date string, and its
 * value is the id of the last counted slice. The first run of a day (no total row dated today)
 * finishes yesterday from yesterday's stored id, then inserts today's rows and stores today's id.
 * Later runs read that id and add only slices with a greater id.
 */
using Evnerix.CommonArchitect.DapperExtense;
using Evnerix.CommonUtil;
using Evnerix.DapperExtense.MysqlHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.DW.Demo.Entity;
using Evnerix.DW.Demo.MidEnum;
using Evnerix.DataSchedule.Infrastructure.Extend;

namespace Evnerix.DW.Demo
{
    public class SliceYieldDal
    {
        /// <summary>
        /// Holds the Redis hash that records, per day, the id of the last slice already added into
        /// the daily totals.
        /// </summary>
        RedisOpHelper _redisHelp;
        /// <summary>
        /// Reads raw slices from the data-processing database.
        /// </summary>
        SqlHelper<SliceSateEnti> sliceSqlHelper;
        /// <summary>
        /// Reads and writes total rows in the middleware database; daily rows are keyed by Date and
        /// hourly rows by Hour.
        /// </summary>
        SqlHelper<SliceSateTotal> sliceSateSqlHelper;
        Dictionary<string, string> dictMachineNum;
        bool IsStop = false;

        /// <summary>
        /// The two SQL helpers point at different configs, so slices are read from one database and
        /// totals are written to another.
        /// </summary>
        public SliceYieldDal()
        {
            _redisHelp = new RedisOpHelper();
            sliceSqlHelper = SqlFactory.CreateInstance<SliceSateEnti>(CommonInfo.DataProcessConfig);
            sliceSateSqlHelper = SqlFactory.CreateInstance<SliceSateTotal>(CommonInfo.MidDataProcessConfig);
        }

        /// <summary>
        /// 根据时间获取数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public List<SliceSateEnti> GetDataByTime(DateTime startTime, DateTime endTime)
        {
            // Returns slices whose StartTime lies in [startTime, endTime), oldest first. A slice
            // that started before startTime is left out even if it runs into the window.
            ISpecification<SliceSateEnti> spec = SpecificationContext<SliceSateEnti>.GetInstance();
            SearchItem<SliceSateEnti> searchStart = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.StartTime, SearchCondition.GreaterThanOrEqual, startTime);
            spec.Add(searchStart);
            // This second condition on StartTime carries its own name, like the other
            // repeated-column conditions in this class.
            SearchItem<SliceSateEnti> searchEnd = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.StartTime, SearchCondition.LessThan, endTime, "EndTime");
            spec.Add(searchEnd);
            // The sort is ascending by StartTime, so callers get slices in time order.
            SortItem sortStart = SearchItemHelper.CreateSortItem<SliceSateEnti>(i => i.StartTime, SortType.Asc);
            spec.Sort(sortStart);
            return sliceSqlHelper.FindByConditions(spec);
        }

        /// <summary>
        /// 根据时间获取切片汇总数据
        /// </summary>
        /// <param name="timeType"></param>
        /// <returns></returns>
        public List<SliceSateTotal> GetSliceSateDataByTime(int timeType)
        {
            // Stays empty when timeType is neither 1 nor 2, and on the hourly path when the
            // previous hour already has rows or produced none.
            List<SliceSateTotal> result = new List<SliceSateTotal>();
            if (timeType == 1)   //用于计算日
            {
                //查询当天是否有数据
                ISpecification<SliceSateTotal> spec1 = SpecificationContext<SliceSateTotal>.GetInstance();

                // Whether any total row dated today exists decides between the first run of the
                // day and a later run.
                SearchItem<SliceSateTotal> spec1Time = SearchItemHelper.CreateSearchItem<SliceSateTotal>(i => i.Date, SearchCondition.Equal, DateTime.Now.Date);
                spec1.Add(spec1Time);
                List<SliceSateTotal> lsttoday = sliceSateSqlHelper.FindByConditions(spec1);
                if (!lsttoday.Any())   //当天没数据
                {
                    //查询redis(缓存中)最后记录条数据(昨天) 今天没数据让昨天几点 
                    string lastid = _redisHelp.HGet(CommonInfo.RedisNowDate, System.DateTime.Now.AddDays(-1).ToShortDateString());
                    // With no id stored for yesterday, yesterday's tail is not counted and only
                    // today is totalled.
                    if (!string.IsNullOrEmpty(lastid)) {
                        // The slice at the stored id supplies the calendar day to finish, taken
                        // from its EndTime.
                        SliceSateEnti lastTimeEnti = sliceSqlHelper.GetItemById(lastid);

                        ISpecification<SliceSateEnti> spec = SpecificationContext<SliceSateEnti>.GetInstance();

                        SearchItem<SliceSateEnti> createSearch = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.id, SearchCondition.GreaterThan, lastid);
                        spec.Add(createSearch);
                        // The range [EndTime.Date, next midnight) keeps only slices that end on
                        // that same day. For example, if the last counted slice ended at 23:10,
                        // slices ending after midnight are left to today's pass below.
                        SearchItem<SliceSateEnti> enddateSearch = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.GreaterThanOrEqual, lastTimeEnti.EndTime.Date);
                        spec.Add(enddateSearch);
                        spec.Add(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.LessThan, lastTimeEnti.EndTime.Date.AddDays(1), "EndTimeNextDay"));
                        List<SliceSateEnti> lastDateDataResult = sliceSqlHelper.FindByConditions(spec);
                        if (lastDateDataResult.Any())
                        {
                            // Moves yesterday's last counted id on, so a later first run of today
                            // does not add these slices again.
                            _redisHelp.HSet(CommonInfo.RedisNowDate, System.DateTime.Now.AddDays(-1).ToShortDateString(), lastDateDataResult.Max(i => i.id).ToString());
                            //统计当天的汇总数据
                            ISpecification<SliceSateTotal> spec2 = SpecificationContext<SliceSateTotal>.GetInstance();

                            // Loads the existing total rows for that day, so each row is updated
                            // in place rather than duplicated.
                            SearchItem<SliceSateTotal> timeSearch2 = SearchItemHelper.CreateSearchItem<SliceSateTotal>(i => i.Date, SearchCondition.Equal, lastTimeEnti.EndTime.Date);
                            spec2.Add(timeSearch2);
                            List<SliceSateTotal> ResultSliceYiledTotal = sliceSateSqlHelper.FindByConditions(spec2);
                            // A machine with no row for that day yet gets a new row, inserted below.
                            ResultSliceYiledTotal.AddRange(lastDateDataResult.Select(i => i.MachineID).Distinct().Except(ResultSliceYiledTotal.Select(i => i.MachineID)).Select(m => new SliceSateTotal() { Date = lastTimeEnti.EndTime.Date, MachineID = m }).ToList());
                            // Each slice adds its whole duration to its machine's row. A slice
                            // from 10:00:00 to 10:05:30 with status 2 adds 330 to Run. A status
                            // outside 1 to 5 adds nothing.
                            foreach (var item in ResultSliceYiledTotal)
                            {
                                foreach (var item2 in lastDateDataResult)
                                {
                                    if (item.MachineID != item2.MachineID)
                                    {
                                        continue;
                                    }
                                    if (item2.Status == 1)  //停机
                                    {
                                        item.Shutdown += (item2.EndTime - item2.StartTime).TotalSeconds;
                                    }
                                    else if (item2.Status == 2)  //生产
                                    {
                                        item.Run += (item2.EndTime - item2.StartTime).TotalSeconds;
                                    }
                                    else if (item2.Status == 3)  //试机
                                    {
                                        item.Debug += (item2.EndTime - item2.StartTime).TotalSeconds;
                                    }
                                    else if (item2.Status == 4)  //空闲
                                    {
                                        item.Free += (item2.EndTime - item2.StartTime).TotalSeconds;
                                    }
                                    else if (item2.Status == 5)  //故障
                                    {
                                        item.Fault += (item2.EndTime - item2.StartTime).TotalSeconds;
                                    }
                                }
                                // An id of 0 marks a row created just above, which is inserted;
                                // any other row is updated. Any false result stops the loop with
                                // an exception, and rows written before it stay written.
                                if (!(item.id == 0 ? sliceSateSqlHelper.AddItem(item) : sliceSateSqlHelper.UpdateItem(item)))
                                {
                                    throw new Exception(MidEnums.DbDataInsertFail.ToString());
                                }
                            }
                        }
                    }
                    //统计今天的汇总数据
                    List<SliceSateTotal> ListResult = new List<SliceSateTotal>();
                    // Runs whether or not yesterday was finished, and builds fresh rows because no
                    // row dated today existed on entry.
                    ISpecification<SliceSateEnti> todaySpec = SpecificationContext<SliceSateEnti>.GetInstance();

                    DateTime startTimes = DateTime.Now.Date;
                    DateTime endTimes = DateTime.Now;

                    // Slices that end between midnight and now are read whole, so one that started
                    // yesterday counts today, by its end date as in the later runs; a slice still
                    // running now is left out.
                    SearchItem<SliceSateEnti> timeSearch1 = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.GreaterThanOrEqual, startTimes, "EndTimeStart");
                    todaySpec.Add(timeSearch1);
                    SearchItem<SliceSateEnti> timeSearch3 = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.LessThanOrEqual, endTimes);
                    todaySpec.Add(timeSearch3);

                    // The result is not sorted, so the id stored next is the id of the last row
                    // the query returned.
                    List<SliceSateEnti> sliceResult = sliceSqlHelper.FindByConditions(todaySpec);
                    // With no finished slice today yet, nothing is stored and the next run is
                    // again the first of the day.
                    if (sliceResult.Any() && !_redisHelp.HSet(CommonInfo.RedisNowDate, System.DateTime.Now.ToShortDateString(), sliceResult.Last().id.ToString()))
                    {
                        // A failed Redis write throws before any of today's rows are inserted.
                        throw new Exception(MidEnums.RedisDataFail.ToString());
                    }
                    // Each machine group becomes one new row dated today. A machine with no
                    // finished slice today gets no row until a later run finds one.
                    var groupresult = sliceResult.GroupBy(i => i.MachineID).ToList();
                    foreach (var item in groupresult)   //设备
                    {
                        double shutdown = 0;
                        double run = 0;
                        double debug = 0;
                        double free = 0;
                        double fault = 0;
                        foreach (var item2 in item)
                        {
                            if (item2.Status == 1)  //停机
                            {
                                shutdown += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 2)  //生产
                            {
                                run += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 3)  //试机
                            {
                                debug += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 4)  //空闲
                            {
                                free += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 5)  //故障
                            {
                                fault += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                        }
                        // Durations are whole slices, not cut at midnight, so a slice that crosses
                        // midnight counts entirely toward today.
                        ListResult.Add(new SliceSateTotal() { Date = DateTime.Now.Date, MachineID = item.Key, Shutdown = shutdown, Debug = debug, Fault = fault, Free = free, Run = run });
                    }

                    // All of today's rows go in one batch insert. A false result throws, and
                    // nothing is returned.
                    if (ListResult.Any() && !sliceSateSqlHelper.AddItems(ListResult))
                    {
                        throw new Exception(MidEnums.DbDataInsertFail.ToString());
                    }
                    result = ListResult;
                }
                else   //存在数据
                {
                    // Later run of the day: it adds only slices newer than the id stored under
                    // today's date.
                    ISpecification<SliceSateEnti> spec = SpecificationContext<SliceSateEnti>.GetInstance();
                    ISpecification<SliceSateTotal> totalSpec = SpecificationContext<SliceSateTotal>.GetInstance();
                    List<SliceSateTotal> ListResult = new List<SliceSateTotal>();

                    // This id was written by the first run of today or by an earlier later run.
                    string lastid = _redisHelp.HGet(CommonInfo.RedisNowDate, System.DateTime.Now.ToShortDateString());
                    SliceSateEnti lastTimeEnti = sliceSqlHelper.GetItemById(lastid);
                    // The stored id is parsed as an integer here, so the Redis value must be
                    // numeric.
                    SearchItem<SliceSateEnti> createSearch = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.id, SearchCondition.GreaterThan, Convert.ToInt32(lastid));
                    spec.Add(createSearch);
                    // Restricts the new slices to the calendar day of the last counted slice. That
                    // slice ended today, so slices are counted by their end date, as on the first
                    // run.
                    SearchItem<SliceSateEnti> enddateSearch = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.GreaterThanOrEqual, lastTimeEnti.EndTime.Date);
                    spec.Add(enddateSearch);
                    spec.Add(SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.LessThan, lastTimeEnti.EndTime.Date.AddDays(1), "EndTimeNextDay"));
                    List<SliceSateEnti> sliceResult = sliceSqlHelper.FindByConditions(spec);
                    // With nothing new since the previous run, the stored id stays as it is.
                    if (sliceResult.Any() && !_redisHelp.HSet(CommonInfo.RedisNowDate, System.DateTime.Now.ToShortDateString(), sliceResult.Last().id.ToString()))
                    {
                        throw new Exception(MidEnums.RedisDataFail.ToString());
                    }

                    // Today's existing daily rows, ordered by id, so that updates and the returned
                    // list follow their insertion order.
                    SearchItem<SliceSateTotal> totalSpecTime = SearchItemHelper.CreateSearchItem<SliceSateTotal>(i => i.Date, SearchCondition.Equal, DateTime.Now.Date);
                    totalSpec.Add(totalSpecTime);
                    // Each daily row gains the seconds from the new slices of the same machine; a
                    // machine seen for the first time today gets a new row, inserted below.
                    List<SliceSateTotal> ResultSliceYiledTotal = sliceSateSqlHelper.FindByConditions(totalSpec).OrderBy(i => i.id).ToList<SliceSateTotal>();
                    ResultSliceYiledTotal.AddRange(sliceResult.Select(i => i.MachineID).Distinct().Except(ResultSliceYiledTotal.Select(i => i.MachineID)).Select(m => new SliceSateTotal() { Date = DateTime.Now.Date, MachineID = m }).ToList());
                    // Every row for today is returned and written back, including rows whose
                    // machine had no new slice. Those rows are rewritten with unchanged values.
                    foreach (var item in ResultSliceYiledTotal)
                    {
                        foreach (var item2 in sliceResult)
                        {
                            if (item.MachineID != item2.MachineID)
                            {
                                continue;
                            }
                            // Status codes map to the same fields as on the first run, and each
                            // slice adds its unclipped duration in seconds.
                            if (item2.Status == 1)  //停机
                            {
                                item.Shutdown += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 2)  //生产
                            {
                                item.Run += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 3)  //试机
                            {
                                item.Debug += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 4)  //空闲
                            {
                                item.Free += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 5)  //故障
                            {
                                item.Fault += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                        }
                        ListResult.Add(item);
                        // New rows (id 0) are inserted and existing ones updated; a false result
                        // throws with the insert-failure name.
                        if (!(item.id == 0 ? sliceSateSqlHelper.AddItem(item) : sliceSateSqlHelper.UpdateItem(item)))
                        {
                            throw new Exception(MidEnums.DbDataInsertFail.ToString());
                        }
                    }
                    result = ListResult;
                }
            }
            else if (timeType == 2)  //计算小时
            {
                ISpecification<SliceSateEnti> spec = SpecificationContext<SliceSateEnti>.GetInstance();
                // The format gives a time-only string such as "14:00:00", and parsing a time-only
                // string places it on today's date. At 14:37, starttime is 14:00 today, hourStart
                // is 13:00, and hourEnd is 14:00.
                DateTime.TryParse(DateTime.Now.ToString(CommonInfo.TimeHourConfig), out DateTime starttime);
                // hourStart is the previous hour; at 00:xx it is 23:00 of yesterday.
                DateTime hourStart = starttime.AddHours(-1);
                // hourEnd is always equal to starttime, the start of the current hour.
                DateTime hourEnd = hourStart.AddHours(1);

                ISpecification<SliceSateTotal> spec1 = SpecificationContext<SliceSateTotal>.GetInstance();
                // Checks whether a row keyed by the previous hour exists; the totals below are
                // stored under this key.
                SearchItem<SliceSateTotal> timeSearch1 = SearchItemHelper.CreateSearchItem<SliceSateTotal>(i => i.Hour, SearchCondition.Equal, hourStart);
                spec1.Add(timeSearch1);
                // A non-empty result means the previous hour was already totalled, so the last
                // step is skipped and the method returns an empty list.
                List<SliceSateTotal> todayDatas = sliceSateSqlHelper.FindByConditions(spec1);

                ISpecification<SliceSateTotal> spec2 = SpecificationContext<SliceSateTotal>.GetInstance();

                // The lower bound is today's midnight, so only today's earlier hours are checked
                // for gaps.
                SearchItem<SliceSateTotal> timeSearch2 = SearchItemHelper.CreateSearchItem<SliceSateTotal>(i => i.Hour, SearchCondition.GreaterThanOrEqual, DateTime.Now.Date);
                spec2.Add(timeSearch2);
                // Reads today's hourly rows before the previous hour, which is totalled below; at
                // 14:xx that is 00:00 through 12:00.
                SearchItem<SliceSateTotal> timeSearchEnd = SearchItemHelper.CreateSearchItem<SliceSateTotal>(i => i.Hour, SearchCondition.LessThan, hourStart, "HourEnd");
                spec2.Add(timeSearchEnd);
                List<SliceSateTotal> resultSliceSate = sliceSateSqlHelper.FindByConditions(spec2);

                // Groups by hour across all machines. An hour that has a row for any machine
                // counts as present, even if other machines lack a row for it.
                var hourGroups = resultSliceSate.GroupBy(s => s.Hour);
                //前面时间点没记录
                if (hourGroups.Count() != starttime.Hour - 1)
                {
                    List<int> hourList = new List<int>();
                    List<int> hourToday = resultSliceSate.Select(s => s.Hour.Hour).Distinct().OrderBy(s => s).ToList();
                    // Candidate hours run from 0 to starttime.Hour - 2 inclusive, so at 14:xx
                    // hours 0 to 12 are checked for gaps.
                    for (int i = 0; i <= starttime.Hour - 2; i++)
                    {
                        hourList.Add(i);
                    }
                    // Lists the hours in that range that have no stored row at all.
                    List<int> lackHours = hourList.Where(s => !hourToday.Contains(s)).ToList();

                    foreach (var item2 in lackHours)
                    {
                        ISpecification<SliceSateEnti> spec3 = SpecificationContext<SliceSateEnti>.GetInstance();

                        // Each missing hour is rebuilt on today's date, one hour long.
                        DateTime lackStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, item2, 0, 0);
                        DateTime lackEnd = lackStart.AddHours(1);
                        // Slices overlapping the missing hour are read and cut to it, so one that
                        // crosses the hour boundary counts its part in each hour.
                        SearchItem<SliceSateEnti> searchStart = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.StartTime, SearchCondition.LessThan, lackEnd);
                        spec3.Add(searchStart);
                        SearchItem<SliceSateEnti> searchEnd = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.GreaterThan, lackStart);
                        spec3.Add(searchEnd);
                        List<SliceSateEnti> sliceResult = sliceSqlHelper.FindByConditions(spec3);
                        // The fetched slices are cut to the hour in place. A slice from 12:50 to
                        // 13:20 counted for the 13:00 hour becomes 13:00 to 13:20, which is 1200
                        // seconds.
                        sliceResult.ForEach(s => { s.StartTime = s.StartTime < lackStart ? lackStart : s.StartTime; s.EndTime = s.EndTime > lackEnd ? lackEnd : s.EndTime; });

                        // One row is built per machine that had a slice in that hour.
                        var groupresult = sliceResult.GroupBy(i => i.MachineID);
                        List<SliceSateTotal> ListResult = new List<SliceSateTotal>();
                        foreach (var item in groupresult)
                        {
                            double shutdown = 0;
                            double run = 0;
                            double debug = 0;
                            double free = 0;
                            double fault = 0;

                            foreach (var item3 in item)
                            {
                                if (item3.Status == 1)  //停机
                                {
                                    shutdown += (item3.EndTime - item3.StartTime).TotalSeconds;
                                }
                                else if (item3.Status == 2)  //生产
                                {
                                    run += (item3.EndTime - item3.StartTime).TotalSeconds;
                                }
                                else if (item3.Status == 3)  //试机
                                {
                                    debug += (item3.EndTime - item3.StartTime).TotalSeconds;
                                }
                                else if (item3.Status == 4)  //空闲
                                {
                                    free += (item3.EndTime - item3.StartTime).TotalSeconds;
                                }
                                else if (item3.Status == 5)  //故障
                                {
                                    fault += (item3.EndTime - item3.StartTime).TotalSeconds;
                                }
                            }
                            // The row is keyed by the missing hour on today's date, matching the
                            // Hour value that the gap check reads.
                            ListResult.Add(new SliceSateTotal()
                            {
                                Hour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, item2, 0, 0),
                                MachineID = item.Key,
                                Shutdown = shutdown,
                                Fault = fault,
                                Debug = debug,
                                Free = free,
                                Run = run
                            });
                        }
                        // An hour with no slices at all stores no row, so each later run of the
                        // day finds it missing and queries it again.
                        if (ListResult.Any() && !sliceSateSqlHelper.AddItems(ListResult))
                        {
                            throw new Exception(MidEnums.DbDataInsertFail.ToString());
                        }
                    }
                }
                // Runs only when the previous hour has no stored row. This step comes after the
                // gap fill but is independent of it.
                if (!todayDatas.Any())   //不存在当前小时时间点汇总数据 计算统计
                {
                    // Slices overlapping the previous hour are cut to it, the same boundary rule
                    // as for filled-in hours.
                    SearchItem<SliceSateEnti> searchStart = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.StartTime, SearchCondition.LessThan, hourEnd);
                    spec.Add(searchStart);
                    SearchItem<SliceSateEnti> searchEnd = SearchItemHelper.CreateSearchItem<SliceSateEnti>(i => i.EndTime, SearchCondition.GreaterThan, hourStart);
                    spec.Add(searchEnd);
                    List<SliceSateEnti> sliceResult = sliceSqlHelper.FindByConditions(spec);
                    // At 14:37, a slice from 12:40 to 13:15 is cut to 13:00 to 13:15 and counts
                    // 900 seconds toward the 13:00 row.
                    sliceResult.ForEach(s => { s.StartTime = s.StartTime < hourStart ? hourStart : s.StartTime; s.EndTime = s.EndTime > hourEnd ? hourEnd : s.EndTime; });

                    var groupresult = sliceResult.GroupBy(i => i.MachineID);
                    List<SliceSateTotal> ListResult = new List<SliceSateTotal>();
                    foreach (var item in groupresult)
                    {
                        double shutdown = 0;
                        double run = 0;
                        double debug = 0;
                        double free = 0;
                        double fault = 0;

                        foreach (var item2 in item)
                        {
                            if (item2.Status == 1)  //停机
                            {
                                shutdown += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 2)  //生产
                            {
                                run += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 3)  //试机
                            {
                                debug += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 4)  //空闲
                            {
                                free += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                            else if (item2.Status == 5)  //故障
                            {
                                fault += (item2.EndTime - item2.StartTime).TotalSeconds;
                            }
                        }
                        // Rows are keyed by hourStart, the same key the existence check above
                        // looks for, so the next run in this hour skips this step.
                        ListResult.Add(new SliceSateTotal()
                        {
                            Hour = hourStart,
                            MachineID = item.Key,
                            Shutdown = shutdown,
                            Debug = debug,
                            Fault = fault,
                            Free = free,
                            Run = run
                        });
                    }
                    // Only this step sets the hourly result; rows inserted by the gap fill are not
                    // returned.
                    if (ListResult.Any())
                    {
                        if (!sliceSateSqlHelper.AddItems(ListResult))
                        {
                            throw new Exception(MidEnums.DbDataInsertFail.ToString());
                        }
                        result = ListResult;
                    }
                }
            }
            // Returns the rows inserted or updated by the path that ran, or an empty list.
            return result;
        }
    }
}
