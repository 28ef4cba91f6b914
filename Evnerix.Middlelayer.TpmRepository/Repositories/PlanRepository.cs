/*
 * Imports inspection plans for a project from parsed spreadsheet rows, and records and queries
 * plan signs. Both import methods check each row against the project's machines, users and
 * existing plan items. They build an item, a plan and a list of scheduled times in memory, and
 * link them through temporary row numbers. They write to the database only once every row has
 * passed, and then swap the row numbers for real ids. Errors are gathered as "row,code" strings
 * joined by semicolons and returned in a CommonImportResult with status 0; success is status 1
 * with message "1".
 */
using Pomelo.EntityFrameworkCore.MySql;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Dynamic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Data.Tpm;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Enums;
using Evnerix.Middlelayer.Repository.Model;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.Utility;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Microsoft.EntityFrameworkCore;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// Repository over evnerix_project_plan that also reads and writes plan items, plan times,
    /// machines, level sections, users, faults and plan signs through the shared context.
    /// </summary>
    class PlanRepository : TpmRepositoryBase<evnerix_project_plan>, IPlanRepository
    {
        /// <summary>
        /// Typed context kept alongside the base class so this class can reach every table, not
        /// only the plan set.
        /// </summary>
        private readonly ApiTpmDbContext _context;
        public PlanRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 导入一级计划
        /// </summary>
        public CommonImportResult ImportLevelPlanList(IEnumerable<LevelPlanTemplate> types, int projectId, int userId, int levelCount)
        {
            // Checks rows in order and stops at the first row that collects any error, returning
            // every error found for that row; nothing is written until all rows pass. Each row
            // must name a chain of exactly levelCount section titles, top level first, ending at
            // the station that holds the named machine. Error entries read "n,code" where n is
            // sortindex + 1, so the first row is reported as 2.
            var errorLines = new List<string>();
            // Row counter from 1; it also serves as the temporary id linking an item, its plan and
            // its times until real ids are assigned at save time.
            int sortindex = 1;
            var items = new List<evnerix_project_plan_item>();
            var times = new List<evnerix_project_plan_time>();
            var plans = new List<evnerix_project_plan>();
            // Enabled sections, machines joined to their station, and enabled users are loaded
            // once per import, so per-row lookups run in memory.
            var levelSections = _context.evnerix_project_level_section.Where(t => t.projectid == projectId && t.status == (int)CommonEnum.enable_status.enable).ToList();
            var machines = (from q in _context.evnerix_project_machine
                            join s in _context.evnerix_project_machine_attribution on q.id equals s.machine
                            where q.projectid == projectId && q.status == (int)CommonEnum.project_machine_status.enable
                            select new { q.id, q.title, q.typeid, s.station }).ToList();
            var users = _context.evnerix_project_user.Where(t => t.projectid == projectId && t.status == (int)CommonEnum.user_status.enable).ToList();
            foreach (var p in types)
            {
                // 非空判断
                if (!(p.sections != null && p.sections.Any()) || p.sections.Count != levelCount)
                {
                    // A section list whose length differs from levelCount is recorded as an error,
                    // but the row is still checked further so its other errors are reported too.
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_machine_import_error_require_section).ToString()));
                }
                // pids holds the section ids matched at the previous level and starts as {0}, so
                // the first title must be a root section (parentid 0). Example: for ["A","B"], "A"
                // is matched among roots, giving pids [5]; "B" is then matched only among children
                // of 5.
                var pids = new List<int> { 0 };
                var node = new evnerix_project_machine();
                foreach (var section in p.sections)
                {
                    // 工段非空判断
                    var list = levelSections.Where(t => t.title == section && pids.Contains(t.parentid)).ToList();
                    if (!list.Any())
                    {
                        // When a title finds no match, pids keeps the previous level's ids, so the
                        // next title is searched under the last level that did match.
                        errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_machine_import_error_require_section).ToString()));
                    }
                    else
                    {
                        // Several sections at one level may share a title, so pids can hold more
                        // than one id here.
                        pids = list.Select(t => t.id).ToList();
                    }
                    // Last() is compared by string value, so this branch runs for the final title
                    // of the chain.
                    if (section == p.sections.Last())
                    {
                        // 最后一级工段 机器名称非空判断
                        if (pids.Count != 1)
                        {
                            // The final title must resolve to exactly one station; the machine is
                            // then looked up by that station and by the row's machine title.
                            errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_machine_import_error_require_section).ToString()));
                        }
                        var machine = machines.FirstOrDefault(t => t.station == pids.First() && t.title == p.machine);
                        if (machine == null)
                        {
                            errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_machine_error.enum_project_machine_name_not_exit).ToString()));
                        }
                        else
                        {
                            node.id = machine.id;
                            node.title = machine.title;
                            node.typeid = machine.typeid;
                        }
                    }
                }

                // node is filled only when a machine matched, so an unmatched row leaves machineid
                // at 0 and gets the not-exist error below.
                var machineid = node.id > 0 ? node.id : 0;
                var typeid = node.typeid > 0 ? node.typeid : 0;
                // 机器名称判断
                if (machineid == 0)
                {
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_machine_error.enum_project_machine_not_exist).ToString()));
                }
                // 巡检内容为空
                if (string.IsNullOrEmpty(p.content) && p.mode <= 0 && p.value_type <= 0 && p.standard_time <= 0 && p.date_rang <= 0 && string.IsNullOrEmpty(p.first_instruction_time))
                {
                    // A row with no content, no mode, value type, standard time or date range, and
                    // no first time is treated as empty.
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_item_content_check_type_error_require_content).ToString()));
                }
                // 巡检项类型非法
                if (p.value_type != (int)CommonEnum.project_plan_item_type.enum_type_default && p.value_type != (int)CommonEnum.project_plan_item_type.enum_type_common2)
                {
                    // Only the default and common2 value types are accepted.
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_plan_item_value_type_error.enum_project_plan_item_value_type_not_exist).ToString()));
                }
                // 巡检项类型为常规2时 判断上下限值是否非法
                if (p.value_type == (int)CommonEnum.project_plan_item_type.enum_type_common2)
                {
                    // For common2 the limits are converted with ToInt and must be non-negative
                    // with up at least lower; for example lower 5 and up 3 fails.
                    if (p.lower_limit.ToInt() < 0 || p.up_limit.ToInt() < 0 || p.up_limit.ToInt() < p.lower_limit.ToInt())
                    {
                        errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_plan_item_high_low_value_error.enum_project_plan_item_high_low_value).ToString()));
                    }
                }

                // Duplicate check against stored enabled items on the same machine with matching
                // content, mode, value type, standard time and cycle. Rows of this batch are not
                // stored yet, so they are not part of this comparison.
                var itemExist = _context.evnerix_project_plan_item.FirstOrDefault(t => t.machineid == machineid
                    && t.status == (int)CommonEnum.enable_status.enable
                    && t.content == p.content
                    && t.mode == p.mode
                    && t.value_type == p.value_type
                    && t.standard_time == p.standard_time
                    && t.instruction_cycle == p.instruction_cycle
                    && t.projectid == projectId);
                if (itemExist != null)
                {
                    // A duplicate is reported and no item or plan is built for the row; the error
                    // check at the end of the loop then ends the import.
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_supply_data_exists).ToString()));
                }
                else
                {
                    // 检查日期判断
                    var starttime = 0L;
                    var endtime = 0L;
                    // The first time must parse as a date and is turned into a Unix value by
                    // UnixTimeHelper; the schedules below step it in seconds, 86400 per day. A
                    // missing or unparsable value gives 0 and an error.
                    var firstinstructiontime = DateTime.TryParse(p.first_instruction_time, out var _) ? UnixTimeHelper.ConvertDataTimeLong(p.first_instruction_time.ToDateTime()) : 0L;
                    if (!(firstinstructiontime > 0))
                    {
                        errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_plan_firstinstructiontime_error).ToString()));
                    }
                    if (p.date_rang == 2)
                    {
                        // A date-range row expects instruction_time as "start/end". Any other
                        // number of parts ends the import with an error.
                        var timeS = p.instruction_time.Split('/');
                        if (timeS.Any() && timeS.Count() != 2)
                        {
                            errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_time_match_error).ToString()));
                            return new CommonImportResult(0, string.Join(";", errorLines));
                        }
                        // An unparsable start or end becomes 0. The first time must then lie
                        // within [start, end], so an end of 0 fails whenever the first time is
                        // valid.
                        starttime = DateTime.TryParse(timeS[0], out var _) ? UnixTimeHelper.ConvertDataTimeLong(timeS[0].ToDateTime()) : 0L;
                        endtime = DateTime.TryParse(timeS[1], out var _) ? UnixTimeHelper.ConvertDataTimeLong(timeS[1].ToDateTime()) : 0L;
                        if (starttime > firstinstructiontime || firstinstructiontime > endtime)
                        {
                            errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_plan_firstinstructiontime_error).ToString()));
                        }
                    }
                    // 成功
                    // 巡检项
                    var item = new evnerix_project_plan_item()
                    {
                        projectid = projectId,
                        content = p.content,
                    };
                    // Limits are copied only for common2; default items keep the entity's default
                    // limits.
                    if (p.value_type == (int)CommonEnum.project_plan_item_type.enum_type_default)
                    {
                        item.value_type = p.value_type;
                    }
                    else
                    {
                        item.value_type = p.value_type;
                        item.up_limit = p.up_limit;
                        item.lower_limit = p.lower_limit;
                    }
                    item.typeid = typeid;
                    item.machineid = machineid;
                    // Temporary key equal to the row number; it is replaced with a real id before
                    // saving.
                    item.id = sortindex;
                    item.mode = p.mode;
                    item.unit = p.unit;
                    item.severity_level = p.severity_level;
                    item.failure_mode = p.failure_mode;
                    item.standard_time = p.standard_time;
                    item.instruction_cycle = p.instruction_cycle;
                    item.status = (int)CommonEnum.enable_status.enable;
                    item.create_mid = userId;
                    item.create_time = (int)UnixTimeHelper.ConvertDataTimeLong(DateTime.Now);
                    item.remark = p.remark;
                    // Fields this template does not carry are stored as empty strings.
                    item.maintain_sparepart = "";
                    item.maintain_tool = "";
                    item.maintain_method = "";
                    item.hit_item = "";
                    items.Add(item);
                    // sortindex starts at 1 and only grows, so this block runs for every row that
                    // gets this far.
                    if (sortindex > 0)
                    {
                        var itemid = sortindex;
                        // Responsible people are given by name, split on ASCII or full-width
                        // commas with empty parts dropped.
                        var names = p.name.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        // plan.id and plan.itemid both hold the row number, which the save step
                        // uses to pair the plan with its item and times.
                        var plan = new evnerix_project_plan()
                        {
                            id = sortindex,
                            machineid = machineid,
                            itemid = itemid,
                            instruction_cycle = p.instruction_cycle,
                        };

                        var userids = new List<int>();
                        foreach (var name in names)
                        {
                            // Names are matched exactly against enabled project users. Unknown
                            // names are skipped, and the error below fires only when none match.
                            var list = users.FirstOrDefault(t => t.name == name);
                            if (list != null) userids.Add(list.mid);
                        }
                        // 责任人存在判断
                        if (!userids.Any())
                        {
                            errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_machine_user_not_exist).ToString()));
                        }
                        // 错误
                        if (errorLines.Any())
                        {
                            // Returning here ends the import before this row's plan is kept,
                            // carrying all errors found for the row.
                            return new CommonImportResult(0, string.Join(";", errorLines));
                        }
                        // plan
                        plan.instruction_mid = string.Join<int>(",", userids);
                        var instructionMid = userids.First();
                        if (p.date_rang == 2)
                        {
                            // Range plans keep start and end, count plans (date_rang 3) store the
                            // occurrence count read from instruction_time, and any other value
                            // only keeps date_rang.
                            plan.date_rang = p.date_rang;
                            plan.starttime = (int)starttime;
                            plan.endtime = (int)endtime;
                        }
                        else if (p.date_rang == 3)
                        {
                            plan.date_rang = p.date_rang;
                            plan.count = p.instruction_time.ToInt();
                        }
                        else
                        {
                            plan.date_rang = p.date_rang;
                        }
                        plan.status = (int)CommonEnum.plan_status.enable;
                        plan.projectid = projectId;
                        // Stored as the Unix value's decimal text, or "" when no first time was
                        // given.
                        plan.first_instruction_time = string.IsNullOrEmpty(p.first_instruction_time) ? "" : UnixTimeHelper.ConvertDataTimeLong(p.first_instruction_time.ToDateTime()).ToString();
                        plans.Add(plan);
                        // 计划项
                        // 成功
                        if (sortindex > 0)
                        {
                            var planids = plan.id;
                            // Types 1 and 2 step forward by instruction_cycle days, so a cycle of
                            // 0 or less is refused; a zero step would never move the loops below
                            // forward.
                            if ((p.date_rang == 1 || p.date_rang == 2) && plan.instruction_cycle <= 0)
                            {
                                errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_time_match_error).ToString()));
                            }
                            // 按年固定指派计划项
                            else if (p.date_rang == 1)
                            {
                                // Type 1 schedules one year ahead, inclusive. With cycle 7 the
                                // offsets are 0, 7, … 364 days, giving 53 times; cycle 1 gives
                                // 366.
                                for (var i = firstinstructiontime; i <= firstinstructiontime + 365 * 24 * 3600; i += 86400 * plan.instruction_cycle)
                                {
                                    times.Add(new evnerix_project_plan_time { projectid = projectId, status = (int)CommonEnum.ENUM_EVNERIX_PROJECT_PLAN_TIME_INFORMATION.ENUM_TIME_STATUS_NOT_BEGINNING, planid = planids, original_instruction_time = 0, information = 2, instruction_time = (int)i, instruction_mid = instructionMid });
                                }
                            }
                            else if (p.date_rang == 2)
                            {
                                // Repeats the range test from above so the loop does not run when
                                // it failed; that failure is already recorded as an error.
                                if (starttime <= firstinstructiontime && firstinstructiontime <= endtime)
                                {
                                    // Example: first time equal to start, end 10 days later, cycle
                                    // 3: times at days 0, 3, 6 and 9.
                                    for (var i = firstinstructiontime; i <= endtime; i += 86400 * plan.instruction_cycle)
                                    {
                                        times.Add(new evnerix_project_plan_time { projectid = projectId, status = (int)CommonEnum.ENUM_EVNERIX_PROJECT_PLAN_TIME_INFORMATION.ENUM_TIME_STATUS_NOT_BEGINNING, planid = planids, original_instruction_time = 0, information = 2, instruction_time = (int)i, instruction_mid = instructionMid });
                                    }
                                }
                            }
                            else if (p.date_rang == 3)
                            {
                                if (p.instruction_time.ToInt() > 0)
                                {
                                    // Type 3 makes exactly instruction_time occurrences, each
                                    // cycle days after the previous one, advancing
                                    // firstinstructiontime itself; "4" with cycle 30 gives days 0,
                                    // 30, 60 and 90.
                                    for (var i = 0; i < p.instruction_time.ToInt(); i++)
                                    {
                                        times.Add(new evnerix_project_plan_time { projectid = projectId, status = (int)CommonEnum.ENUM_EVNERIX_PROJECT_PLAN_TIME_INFORMATION.ENUM_TIME_STATUS_NOT_BEGINNING, planid = planids, original_instruction_time = 0, information = 2, instruction_time = (int)firstinstructiontime, instruction_mid = instructionMid });
                                        firstinstructiontime += (plan.instruction_cycle * 86400);
                                    }
                                }
                            }
                        }
                    }
                }
                if (errorLines.Any())
                {
                    // Any error for this row, including one from the cycle check, ends the import
                    // here before any write.
                    return new CommonImportResult(0, string.Join(";", errorLines));
                }
                sortindex++;
            }
            try
            {
                // The save needs at least one item, plan and time across the whole batch. A batch
                // whose plans produced no times, for instance only date_rang values outside 1 to
                // 3, is refused with the code's enum name rather than its number.
                if (items.Any() && plans.Any() && times.Any())
                {
                    var rowindex = 1;
                    // Count is checked first because Max over an empty table with a non-nullable
                    // id would throw.
                    var itemcount = _context.evnerix_project_plan_item.Count();
                    var plancount = _context.evnerix_project_plan.Count();
                    // New ids continue from the current maximum: with a highest item id of 120,
                    // row 1 gets 121 and row 2 gets 122. Plans are numbered the same way from
                    // their own maximum.
                    var itemRowCount = itemcount > 0 ? _context.evnerix_project_plan_item.Max(t => t.id) : 0;
                    var planRowCount = plancount > 0 ? _context.evnerix_project_plan.Max(t => t.id) : 0;
                    // Times are grouped by their temporary plan id, which equals the row number.
                    var timeGroups = times.ToLookup(t => t.planid);
                    foreach (var item in items)
                    {
                        // Plans are found by their temporary itemid, which still equals rowindex
                        // at this point.
                        var plan = plans.FirstOrDefault(t => t.itemid == rowindex);

                        item.id = itemRowCount + rowindex;
                        if (plan != null)
                        {
                            var timeS = timeGroups[rowindex].ToList();
                            plan.id = planRowCount + rowindex;
                            // The plan is pointed at the new item id, and each time at the new
                            // plan id, before they are added.
                            plan.itemid = item.id;

                            _context.evnerix_project_plan_item.Add(item);
                            _context.evnerix_project_plan.Add(plan);
                            foreach (var time in timeS)
                            {
                                time.planid = plan.id;
                                _context.evnerix_project_plan_time.Add(time);
                            }
                            // Each row is saved on its own, so rows saved before an exception stay
                            // saved.
                            _context.SaveChanges();
                        }
                        rowindex++;
                    }
                }
                else
                {
                    return new CommonImportResult(0, CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_machine_import_error_content_not_exist.ToString());
                }
                // Flushes anything still tracked after the loop.
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                // The exception is rethrown unchanged to the caller.
                throw;
            }
        }

        /// <summary>
        /// Same import for rows that name the machine by id and may also give a fault mode, spare
        /// parts, tools and optional responsible names. A failed early check records its error and
        /// uses continue to move to the next row. The first row that reaches the end of the loop
        /// while any error is stored returns them all; if the loop finishes first, the save step
        /// returns them. Writes happen only when no errors remain, and ids are read back from each
        /// saved entity instead of being computed.
        /// </summary>
        public CommonImportResult ImportLevelPlanListSkf(IEnumerable<LevelPlanListSkf> types, int projectId, int userId, int levelCount)
        {
            var errorLines = new List<string>();
            int sortindex = 1;
            var items = new List<evnerix_project_plan_item>();
            var times = new List<evnerix_project_plan_time>();
            var plans = new List<evnerix_project_plan>();
            var users = _context.evnerix_project_user.Where(t => t.projectid == projectId && t.status == (int)CommonEnum.user_status.enable).ToList();
            foreach (var p in types)
            {
                // 机器名称非空判断
                if (!_context.evnerix_project_machine.Any(f => f.projectid == projectId && f.status != (int)CommonEnum.enable_status.delete && f.id == p.machine))
                {
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_machine_error.enum_project_machine_not_exist).ToString()));
                    continue;
                }
                // 巡检内容为空
                if (string.IsNullOrEmpty(p.content) && p.mode <= 0 && p.value_type <= 0 && p.standard_time <= 0 && p.date_rang <= 0 && string.IsNullOrEmpty(p.first_instruction_time))
                {
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_item_content_check_type_error_require_content).ToString()));
                    continue;
                }
                // 巡检项类型非法
                if (p.value_type != (int)CommonEnum.project_plan_item_type.enum_type_default && p.value_type != (int)CommonEnum.project_plan_item_type.enum_type_common2)
                {
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_plan_item_value_type_error.enum_project_plan_item_value_type_not_exist).ToString()));
                    continue;
                }
                // 巡检项类型为常规2时 判断上下限值是否非法
                if (p.value_type == (int)CommonEnum.project_plan_item_type.enum_type_common2)
                {
                    if (p.lower_limit.ToInt() < 0 || p.up_limit.ToInt() < 0 || p.up_limit.ToInt() < p.lower_limit.ToInt())
                    {
                        errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_plan_item_high_low_value_error.enum_project_plan_item_high_low_value).ToString()));
                        continue;
                    }
                }
                // 故障模式
                var faultid = 0;
                // An optional fault mode is matched by title against the project's enabled faults
                // and stored as its id in faulttype; a blank value leaves 0.
                if (!string.IsNullOrWhiteSpace(p.faultmode))
                {
                    var ent = _context.evnerix_project_machine_fault.FirstOrDefault(q => q.title == p.faultmode && q.projectid == projectId && q.status == (int)CommonEnum.enable_status.enable);
                    if (ent == null)
                    {
                        errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.project_machine_error.enum_project_machine_not_exert).ToString()));
                        continue;
                    }
                    faultid = ent.id;
                }
                var itemExist = _context.evnerix_project_plan_item.FirstOrDefault(t => t.machineid == p.machine
                    && t.status == (int)CommonEnum.enable_status.enable
                    && t.content == p.content
                    && t.mode == p.mode
                    && t.value_type == p.value_type
                    && t.standard_time == p.standard_time
                    && t.instruction_cycle == p.instruction_cycle
                    && t.projectid == projectId);
                if (itemExist != null)
                {
                    // A duplicate does not use continue; the check at the end of the loop returns
                    // at once.
                    errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_supply_data_exists).ToString()));
                }
                else
                {
                    // 检查日期判断
                    var starttime = 0L;
                    var endtime = 0L;
                    var firstinstructiontime = DateTime.TryParse(p.first_instruction_time, out var _) ? UnixTimeHelper.ConvertDataTimeLong(p.first_instruction_time.ToDateTime()) : 0L;
                    if (!(firstinstructiontime > 0))
                    {
                        errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_plan_firstinstructiontime_error).ToString()));
                    }
                    if (p.date_rang == 2)
                    {
                        var timeS = p.instruction_time.Split('/');
                        if (timeS.Any() && timeS.Count() != 2)
                        {
                            errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_time_match_error).ToString()));
                            // A wrongly shaped "start/end" value skips the rest of the row with
                            // continue instead of returning at once.
                            continue;
                        }
                        starttime = DateTime.TryParse(timeS[0], out var _) ? UnixTimeHelper.ConvertDataTimeLong(timeS[0].ToDateTime()) : 0L;
                        endtime = DateTime.TryParse(timeS[1], out var _) ? UnixTimeHelper.ConvertDataTimeLong(timeS[1].ToDateTime()) : 0L;
                        if (starttime > firstinstructiontime || firstinstructiontime > endtime)
                        {
                            errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_plan_firstinstructiontime_error).ToString()));
                        }
                    }
                    // 成功
                    // 巡检项
                    var item = new evnerix_project_plan_item()
                    {
                        projectid = projectId,
                        content = p.content,
                    };
                    if (p.value_type == (int)CommonEnum.project_plan_item_type.enum_type_default)
                    {
                        item.value_type = p.value_type;
                    }
                    else
                    {
                        item.value_type = p.value_type;
                        item.up_limit = p.up_limit;
                        item.lower_limit = p.lower_limit;
                    }
                    // First finds a match here because the same machine filter already passed at
                    // the top of this row.
                    var machinemodel = _context.evnerix_project_machine.First(f => f.id == p.machine && f.status != (int)CommonEnum.enable_status.delete && f.projectid == projectId);
                    item.typeid = machinemodel.typeid;
                    item.machineid = machinemodel.id;
                    // Temporary key equal to the row number, used only to pair the item with its
                    // plan.
                    item.id = sortindex;
                    item.mode = p.mode;
                    item.unit = p.unit;
                    item.severity_level = p.severity_level;
                    item.standard_time = p.standard_time;
                    item.instruction_cycle = p.instruction_cycle;
                    item.status = (int)CommonEnum.enable_status.enable;
                    item.create_mid = userId;
                    item.create_time = (int)UnixTimeHelper.ConvertDataTimeLong(DateTime.Now);
                    item.remark = p.remark;
                    // Spare parts and tools come from the row, while maintain_method and hit_item
                    // are left unset.
                    item.maintain_sparepart = p.maintain_sparepart;
                    item.maintain_tool = p.maintain_tool;
                    item.faulttype = faultid;
                    items.Add(item);
                    if (sortindex > 0)
                    {
                        var itemid = sortindex;
                        var plan = new evnerix_project_plan()
                        {
                            machineid = p.machine,
                            itemid = itemid,
                            instruction_cycle = p.instruction_cycle,
                        };
                        // Without names, instructionMid stays 0 and plan.instruction_mid is left
                        // unset, so the generated times get assignee 0.
                        var instructionMid = 0;
                        if (!string.IsNullOrWhiteSpace(p.name))
                        {
                            var names = p.name.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                            var userids = new List<int>();
                            foreach (var name in names)
                            {
                                var list = users.FirstOrDefault(t => t.name == name);
                                if (list != null) userids.Add(list.mid);
                            }
                            // 责任人存在判断
                            if (!userids.Any())
                            {
                                errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_machine_user_not_exist).ToString()));
                            }
                            // 错误
                            if (errorLines.Any())
                            {
                                // Errors collected so far, including those from earlier rows
                                // skipped with continue, end the import here.
                                return new CommonImportResult(0, string.Join(";", errorLines));
                            }
                            // plan
                            plan.instruction_mid = string.Join<int>(",", userids);
                            instructionMid = userids.First();
                        }
                        if (p.date_rang == 2)
                        {
                            plan.date_rang = p.date_rang;
                            plan.starttime = (int)starttime;
                            plan.endtime = (int)endtime;
                        }
                        else if (p.date_rang == 3)
                        {
                            plan.date_rang = p.date_rang;
                            plan.count = p.instruction_time.ToInt();
                        }
                        else
                        {
                            plan.date_rang = p.date_rang;
                        }
                        plan.status = (int)CommonEnum.plan_status.enable;
                        plan.projectid = projectId;
                        plan.first_instruction_time = string.IsNullOrEmpty(p.first_instruction_time) ? "" : UnixTimeHelper.ConvertDataTimeLong(p.first_instruction_time.ToDateTime()).ToString();
                        plans.Add(plan);
                        // 计划项
                        // 成功
                        if (sortindex > 0)
                        {
                            // No plan.id is set here; times carry the row number directly as their
                            // temporary plan id.
                            var planids = sortindex;
                            if ((p.date_rang == 1 || p.date_rang == 2) && plan.instruction_cycle <= 0)
                            {
                                errorLines.Add(string.Format("{0},{1}", (sortindex + 1), ((int)CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_time_match_error).ToString()));
                            }
                            // 按年固定指派计划项
                            else if (p.date_rang == 1)
                            {
                                for (var i = firstinstructiontime; i <= firstinstructiontime + 365 * 24 * 3600; i += 86400 * plan.instruction_cycle)
                                {
                                    times.Add(new evnerix_project_plan_time { projectid = projectId, status = (int)CommonEnum.ENUM_EVNERIX_PROJECT_PLAN_TIME_INFORMATION.ENUM_TIME_STATUS_NOT_BEGINNING, planid = planids, original_instruction_time = 0, information = 2, instruction_time = (int)i, instruction_mid = instructionMid });
                                }
                            }
                            else if (p.date_rang == 2)
                            {
                                if (starttime <= firstinstructiontime && firstinstructiontime <= endtime)
                                {
                                    for (var i = firstinstructiontime; i <= endtime; i += 86400 * plan.instruction_cycle)
                                    {
                                        times.Add(new evnerix_project_plan_time { projectid = projectId, status = (int)CommonEnum.ENUM_EVNERIX_PROJECT_PLAN_TIME_INFORMATION.ENUM_TIME_STATUS_NOT_BEGINNING, planid = planids, original_instruction_time = 0, information = 2, instruction_time = (int)i, instruction_mid = instructionMid });
                                    }
                                }
                            }
                            else if (p.date_rang == 3)
                            {
                                if (p.instruction_time.ToInt() > 0)
                                {
                                    for (var i = 0; i < p.instruction_time.ToInt(); i++)
                                    {
                                        times.Add(new evnerix_project_plan_time { projectid = projectId, status = (int)CommonEnum.ENUM_EVNERIX_PROJECT_PLAN_TIME_INFORMATION.ENUM_TIME_STATUS_NOT_BEGINNING, planid = planids, original_instruction_time = 0, information = 2, instruction_time = (int)firstinstructiontime, instruction_mid = instructionMid });
                                        firstinstructiontime += (plan.instruction_cycle * 86400);
                                    }
                                }
                            }
                        }
                    }
                }
                if (errorLines.Any())
                {
                    // Any stored error, from this row or from skipped earlier rows, ends the
                    // import before anything is written.
                    return new CommonImportResult(0, string.Join(";", errorLines));
                }
                sortindex++;
            }
            try
            {
                if (errorLines.Any())
                {
                    // Returns errors from rows skipped with continue when no later row reached the
                    // check at the end of the loop.
                    return new CommonImportResult(0, string.Join(";", errorLines));
                }
                if (!items.Any() || !plans.Any() || !times.Any())
                {
                    // All three lists must be non-empty; otherwise the enum name of the
                    // content-missing code is returned.
                    return new CommonImportResult(0, CommonEnum.ENUM_SUPPLIER_IMPORT_ERROR_CODE.enum_level_plan_machine_import_error_content_not_exist.ToString());
                }
                var rowindex = 1;
                foreach (var item in items)
                {
                    // Plans are paired to items by the temporary itemid, which equals rowindex.
                    var plan = plans.FirstOrDefault(t => t.itemid == rowindex);
                    if (plan == null) continue;
                    // A fresh entity copies every field except id, so the row number is not used
                    // as the stored item id.
                    var newitem = new evnerix_project_plan_item()
                    {
                        type = item.type,
                        typeid = item.typeid,
                        machineid = item.machineid,
                        content = item.content,
                        value_type = item.value_type,
                        mode = item.mode,
                        unit = item.unit,
                        up_limit = item.up_limit,
                        lower_limit = item.lower_limit,
                        severity_level = item.severity_level,
                        failure_mode = item.failure_mode,
                        work_instruction_url = item.work_instruction_url,
                        result_demo_url = item.result_demo_url,
                        standard_time = item.standard_time,
                        instruction_cycle = item.instruction_cycle,
                        create_mid = item.create_mid,
                        create_time = item.create_time,
                        remark = item.remark,
                        work_instruction_name = item.work_instruction_name,
                        projectid = item.projectid,
                        maintain_tool = item.maintain_tool,
                        maintain_sparepart = item.maintain_sparepart,
                        hit_item = item.hit_item,
                        maintain_method = item.maintain_method,
                        faulttype = item.faulttype,
                    };
                    _context.evnerix_project_plan_item.Add(newitem);
                    // Item, plan and times are saved in three steps because each needs the id set
                    // by the previous save. A save reporting no rows returns the Failure state's
                    // name, leaving earlier rows stored.
                    if (_context.SaveChanges() <= 0) return new CommonImportResult(0, CommonEnum.CommonModifyState.Failure.ToString());
                    plan.itemid = newitem.id;
                    _context.evnerix_project_plan.Add(plan);
                    if (_context.SaveChanges() <= 0) return new CommonImportResult(0, CommonEnum.CommonModifyState.Failure.ToString());
                    // Times are still tagged with rowindex and are moved to the saved plan's id.
                    var timeS = times.Where(t => t.planid == rowindex).ToList();
                    foreach (var time in timeS)
                    {
                        time.planid = plan.id;
                        _context.evnerix_project_plan_time.Add(time);
                    }
                    // The times save is skipped when the plan has no times.
                    if (timeS.Any() && _context.SaveChanges() <= 0) return new CommonImportResult(0, CommonEnum.CommonModifyState.Failure.ToString());
                    rowindex++;
                }
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds the sign and reports whether SaveChanges wrote at least one row.
        /// </summary>
        public bool InsertPlanSign(evnerix_project_plan_sign_ex planSign)
        {
            _context.Add(planSign);
            return _context.SaveChanges() > 0;
        }

        /// <summary>
        /// Returns enabled signs the user created for the machine in the project at or after the
        /// time given by GetTodayUnix. The query is returned unexecuted, so it runs against the
        /// context only when enumerated.
        /// </summary>
        public IEnumerable<evnerix_project_plan_sign_ex> GetTodayPlanSigns(
            int machineId,
            int userId,
            int projectId)
        {
            var time = UnixTimeHelper.GetTodayUnix();

            IQueryable<evnerix_project_plan_sign_ex> query = _context.evnerix_project_plan_sign
                .Where(t => t.machine_id == machineId
                            && t.create_mid == userId
                            && t.projectid == projectId
                            && t.create_time >= time
                            && t.status == (int)CommonEnum.enable_status.enable);

            return query;
        }

        /// <summary>
        /// Same filter without the machine and time conditions; a userId of 0 matches signs from
        /// every user in the project.
        /// </summary>
        public IEnumerable<evnerix_project_plan_sign_ex> GetPlanSigns(
            int userId,
            int projectId)
        {
            IQueryable<evnerix_project_plan_sign_ex> query = _context.evnerix_project_plan_sign
                .Where(t => (t.create_mid == userId || userId == 0)
                            && t.projectid == projectId
                            && t.status == (int)CommonEnum.enable_status.enable);

            return query;
        }
    }
}
