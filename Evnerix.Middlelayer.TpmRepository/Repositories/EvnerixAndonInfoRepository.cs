/*
 * Reads, pages and changes andon records for one project through an EF Core context that every
 * method shares. GetData combines optional filters into one predicate, counts the matches, loads
 * one page and then fills each row with names from related tables and with elapsed-time strings.
 * HandleAndon moves a record to a new status, adds a detail row and checks the caller's user group
 * and the time window. The context only stages its changes, because nothing here calls
 * SaveChanges. WorkOrderGenerator builds the next per-day work order number from the newest
 * matching record.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Extensions;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    /// <summary>
    /// Repository over evnerix_andon_info that also reads users, machines, products, user groups,
    /// exception types and detail rows.
    /// </summary>
    internal class EvnerixAndonInfoRepository : TpmRepositoryBase<evnerix_andon_info>, IEvnerixAndonInfoRepository   
    {
        /// <summary>
        /// Kept in its own field so that methods can query tables other than the repository's own
        /// entity type.
        /// </summary>
        private readonly ApiTpmDbContext _context;
        public EvnerixAndonInfoRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns one page of active records for the project, each mapped to ResponseAndon and
        /// filled in, together with the count of every match so that paging can be shown.
        /// </summary>
        public IPagedCollectionResult<ResponseAndon> GetData(RequestAndon condition, int projectid)
        {
            var start = condition.starttime;
            var end = condition.endtime;
            // Each optional filter starts as an always-true predicate, so a condition left at 0,
            // null or empty adds no restriction once the filters are ANDed together.
            Expression<Func<evnerix_andon_info, bool>> createtimefun = f => true;
            // The time filter applies only when both bounds are nonzero and in order. For example,
            // starttime 100 and endtime 50 is ignored, and so is starttime 0, so those requests
            // are not filtered by time at all.
            if (start != 0 && end != 0 && start <= end)
            {
                createtimefun = f => f.create_time >= start && f.create_time <= end;
            }
            Expression<Func<evnerix_andon_info, bool>> sectionfun = f => true;
            if (condition.section != 0)
            {
                // A chosen section matches records at any of its child sections. When it has none,
                // the section itself is used, so a leaf section still matches its own stations.
                var sections = GetSonLevelSections(condition.section, projectid).Select(s => s.id).ToList();
                if (!sections.Any())
                {
                    sections.Add(condition.section);
                }
                sectionfun = f => sections.Contains(f.station);
            }
            Expression<Func<evnerix_andon_info, bool>> expectionfun = f => true;
            if (condition.expection != 0)
            {
                // Exception types are widened to their children in the same way, falling back to
                // the chosen type when it has no children.
                var expections = GetExpectionSonLevel(condition.expection, projectid).Select(s => s.id).ToList();
                if (!expections.Any())
                {
                    expections.Add(condition.expection);
                }
                expectionfun = f => expections.Contains(f.expection_type);
            }

            Expression<Func<evnerix_andon_info, bool>> machinefun = f => true;
            if (condition.machine != 0)
            {
                machinefun = f => f.machine.Equals(condition.machine);
            }
            Expression<Func<evnerix_andon_info, bool>> typefun = f => true;
            if (condition.status != 0)
            {
                typefun = f => f.status.Equals(condition.status);
            }
            Expression<Func<evnerix_andon_info, bool>> alltypefun = f => true;
            // The single status filter and the states list are applied independently, so when both
            // are given a record must satisfy both.
            if (condition.states != null && condition.states.Any())
            {
                alltypefun = f => condition.states.Contains(f.status);
            }
            Expression<Func<evnerix_andon_info, bool>> idsfun = f => true;
            if (condition.ids != null && condition.ids.Any())
            {
                idsfun = f => condition.ids.Contains(f.id);
            }
            Expression<Func<evnerix_andon_info, bool>> procode = f => true;
            if (!string.IsNullOrEmpty(condition.product_code))
            {
                procode = f => f.product_code.Equals(condition.product_code);
            }
            Expression<Func<evnerix_andon_info, bool>> wofun = f => true;
            if (!string.IsNullOrEmpty(condition.work_order))
            {
                wofun = f => f.work_order == condition.work_order;
            }
            // All nine predicates are combined with And, so a record must pass every active
            // filter.
            var fun = sectionfun.And(machinefun).And(typefun).And(expectionfun).And(createtimefun).And(alltypefun).And(idsfun).And(procode).And(wofun);
            // Status 0 rows and other projects are always excluded before the caller's filters,
            // and the result is ordered newest first so that paging is stable by creation time.
            var data = _context.evnerix_andon_info
                .Where(info => info.status != 0 && info.projectid.Equals(projectid)).OrderByDescending(info => info.create_time);
            // The count runs on the whole filtered set before Skip and Take, so totalCount is the
            // number of all matches, not the page size.
            var totalCount = data.Count(fun);
            // The page number is 1-based. For example, page 3 with pagesize 20 skips 40 rows and
            // takes the next 20.
            var query = data.Where(fun).Skip((condition.page - 1) * condition.pagesize).Take(condition.pagesize).AsNoTracking().ToList();
            var result = new List<ResponseAndon>();
            foreach (var item in query)
            {
                // The exception type's ancestry is sorted by ascending level and then copied into
                // the expection1 to expection3 names.
                var parents = GetExpectionParent(item.expection_type, projectid).OrderBy(o => o.level).ToList();

                var tempData = Mapper<evnerix_andon_info, ResponseAndon>.Map(item);
                // With three or more levels only the first three are used, and the user group
                // comes from the third. With two levels it comes from the second. A single level
                // sets no user group but copies the is_caloee and is_passprocess flags.
                if (parents != null && parents.Any())
                {
                    if (parents.Count >= 3)
                    {

                        tempData.expection1 = parents[0].name;
                        tempData.expection2 = parents[1].name;
                        tempData.expection3 = parents[2].name;
                        tempData.usergroup = parents[2].usergroup;
                    }
                    if (parents.Count == 2)
                    {

                        tempData.expection1 = parents[0].name;
                        tempData.expection2 = parents[1].name;
                        tempData.usergroup = parents[1].usergroup;
                    }
                    if (parents.Count == 1)
                    {
                        tempData.expection1 = parents[0].name;
                        tempData.is_caloee = parents[0].is_caloee;
                        tempData.is_passprocess = parents[0].is_passprocess;
                    }
                }
                if (tempData.usergroup != 0)
                {
                    // The group title is looked up only among active groups of this project, and
                    // it becomes an empty string when none matches.
                    tempData.usergroup_name = _context.evnerix_project_usergroup.FirstOrDefault(f => f.projectid == projectid && f.status != 0 && f.id == tempData.usergroup)?.title ?? "";
                }
                // The section titles are reversed and joined with '-'. For example, titles A, B, C
                // become "C-B-A".
                var temp = GetParentLevelSections(item.station, projectid);

                string[] station_names = temp.Select(s => s.title).ToArray();
                if (station_names != null && station_names.Any())
                {
                    tempData.station_name = string.Join("-", station_names.Reverse());
                }
                // The machine name is left as mapped when no machine with that id exists in the
                // project.
                var machine = _context.evnerix_project_machine.FirstOrDefault(f => f.id.Equals(tempData.machine) && f.projectid == projectid);
                if (machine != null)
                {
                    tempData.machine_name = machine.title;
                }
                // Unknown creators and handlers produce empty names rather than null.
                tempData.creator_name = (GetUserByMid(item.creator)?.name ?? "");
                tempData.handler_name = GetUserByMid(item.handler)?.name ?? "";
                var now = UnixTimeHelper.GetNow();
                // The total duration is computed only for statuses above Backtrack. If
                // complete_time is not later than create_time, the elapsed time up to now is used
                // instead.
                if (item.status > (int)AndonState.Backtrack)
                {
                    var andon_cost_time = Convert.ToInt32(item.complete_time - item.create_time);
                    if (andon_cost_time > 0)
                    {
                        tempData.andon_cost_time = UnixTimeHelper.GetTimeBySecond(andon_cost_time);
                    }
                    else
                    {
                        tempData.andon_cost_time = UnixTimeHelper.GetTimeBySecond(now - item.create_time);
                    }
                }
                // The handling duration is set only when it is positive, so records still open are
                // left without it.
                var handle_cost_time = Convert.ToInt32(item.complete_time - item.handle_time);
                if (handle_cost_time > 0)
                {
                    tempData.handle_cost_time = UnixTimeHelper.GetTimeBySecond(handle_cost_time);
                }

                // The response wait runs from creation to handle_time, or to now when the record
                // is unhandled. For example, create_time 1000, handle_time 0 and now 1600 give 600
                // seconds.
                if (item.create_time != 0)
                {
                    var response_end = item.handle_time == 0 ? now : item.handle_time;
                    var unresponse_time = Convert.ToInt32(response_end - item.create_time);
                    if (unresponse_time > 0)
                    {
                        tempData.unresponse_time = UnixTimeHelper.GetTimeBySecond(unresponse_time);
                    }
                }
                // The handling wait runs from handle_time to complete_time, or to now while the
                // record is not completed.
                if (item.handle_time != 0)
                {
                    var unh = Convert.ToInt32((item.complete_time == 0 ? now : item.complete_time) - item.handle_time);
                    if (unh > 0)
                    {
                        tempData.unhandle_time = UnixTimeHelper.GetTimeBySecond(unh);
                    }
                }
                // The completion wait runs from complete_time to approve_time, or to now while the
                // record is unapproved. Types flagged is_passprocess that are not yet completed
                // instead count from creation.
                if (item.complete_time != 0)
                {
                    var unf = Convert.ToInt32((item.approve_time == 0 ? now : item.approve_time) - item.complete_time);
                    if (unf > 0)
                    {
                        tempData.unfinish_time = UnixTimeHelper.GetTimeBySecond(unf);
                    }
                }
                else
                {
                    if (tempData.is_passprocess == 1 && item.complete_time == 0)
                    {
                        var unf = Convert.ToInt32(now - item.create_time);
                        if (unf > 0)
                        {
                            tempData.unfinish_time = UnixTimeHelper.GetTimeBySecond(unf);
                        }
                    }
                }
                // The trigger delay runs from abnormal_time to create_time, and it is set only
                // when positive.
                if (item.abnormal_time != 0)
                {
                    var upt = Convert.ToInt32((item.create_time == 0 ? now : item.create_time) - item.abnormal_time);
                    if (upt > 0)
                    {
                        tempData.untrigger_time = UnixTimeHelper.GetTimeBySecond(upt);
                    }
                }
                if (!string.IsNullOrEmpty(item.product_code))
                {
                    // The product code and name are replaced only when an active product with that
                    // code exists in the project.
                    var code = _context.evnerix_project_product.FirstOrDefault(f => f.projectid == projectid && f.status != 0 && f.code.Equals(item.product_code));
                    if (code != null)
                    {
                        tempData.product_code = code.code;
                        tempData.product_name = code.name;
                    }
                }
                // cost_time is kept as raw seconds from creation to approval, or to now when the
                // record is unapproved, not as a formatted string.
                tempData.cost_time = (tempData.approve_time == 0 ? now : tempData.approve_time) - tempData.create_time;
                // Only active level-0 detail rows of this record are read, and they supply the
                // approver, the remark and the completer.
                var infodetail = _context.evnerix_andon_info_detail.Where(f => f.projectid == projectid && f.status != 0 && f.level == 0 && f.andon_id == item.id).ToList();
                // The approver is the user on the first detail row whose status is UnCaleOee, 7 or
                // Approve, or an empty string when no such row exists.
                tempData.approver_name = infodetail.FirstOrDefault(f => f.status == (int)AndonState.UnCaleOee || f.status == 7 || f.status == (int)AndonState.Approve)?.user ?? "";
                tempData.remark = infodetail.FirstOrDefault(f => f.status == (int)AndonState.Backtrack)?.remark ?? "";
                // The completer falls back to the handler's name when no Backtrack detail row
                // exists.
                tempData.completer_name = infodetail.FirstOrDefault(f => f.status == (int)AndonState.Backtrack)?.user ?? tempData.handler_name;
                result.Add(tempData);
            }
            // The list holds only the current page, while totalCount covers every match.
            return new PagedCollectionResult<ResponseAndon>(result, totalCount);
        }

        /// <summary>
        /// Counts the records for one machine whose creation time lies inside the inclusive window
        /// and totals their open time. Both bounds are applied exactly as given.
        /// </summary>
        public ResponseAndonInfoByMachine GetCostTimeByMachineid(RequestAndon condition, int projectid)
        {
            var start = condition.starttime;
            var end = condition.endtime;
            ResponseAndonInfoByMachine andon = new ResponseAndonInfoByMachine();
            var now = UnixTimeHelper.GetNow();
            IQueryable<evnerix_andon_info> andondata = _context.evnerix_andon_info.Where(f =>
                                        f.projectid == projectid && f.status != 0
                                        && f.machine.Equals(condition.machine)
                                        && f.create_time >= start && f.create_time <= end);

            // Only statuses below Cancel add to the total. An uncompleted record counts up to now,
            // so the sum grows while records stay open.
            var costdata = andondata
                .Where(f => f.status < (int)AndonState.Cancel).Select(s => new
                {
                    time = (s.complete_time == 0 ? now : s.complete_time) - s.create_time
                })?.Sum(s => s.time) ?? 0;
            // The total in seconds is divided by 60 and returned as a string of minutes.
            andon.cost_time = (costdata / 60).ToStr();
            // The count includes every nonzero status in the window, cancelled ones too, so it can
            // cover more records than the time total.
            andon.andon_count = andondata.Count();
            return andon;
        }

        /// <summary>
        /// Returns how many records in the project have exactly the given status.
        /// </summary>
        public int GetCountByType(AndonState state, int projectid)
        {
            int status = (int)state;
            var data = _context.evnerix_andon_info
                .Where(info => info.status.Equals(status) && info.projectid.Equals(projectid)).OrderByDescending(info => info.create_time);
            return data.Count();
        }

        /// <summary>
        /// Builds the next work order as "A" plus the local date in yyyyMMdd, an underscore and a
        /// sequence number that starts at 1 on each new day.
        /// </summary>
        public string WorkOrderGenerator(int projectid)
        {
            var time = "A" + DateTime.Now.ToString("yyyyMMdd");
            var data = _context.evnerix_andon_info.Where(f => f.projectid.Equals(projectid) && f.work_order.StartsWith(time));
            int no = 1;
            if (data.Any())
            {
                // The sequence comes from today's record with the highest id. For example, a
                // suffix of 7 yields 8. A work order that does not split into exactly two parts on
                // '_' leaves the number at 1.
                var maxid = data.Max(m => m.id);
                var workoder = _context.evnerix_andon_info.First(f => f.id == maxid).work_order;
                var tempworkorder = workoder.Split('_');
                if (tempworkorder.Length == 2)
                {
                    no = tempworkorder[1].ToInt() + 1;
                }
            }
            return string.Format("{0}_{1}", time, no);
        }

        /// <summary>
        /// Applies a status change to a record that is still open and stages it. Only records with
        /// a nonzero status below UnCaleOee qualify, and any other id raises BadRequestException.
        /// </summary>
        public bool HandleAndon(RequestHandleAndon req, int pid, int cid, int uid)
        {
            // The caller's user group id is stored as a string and parsed with ToInt below. A user
            // outside the project gets "0".
            var role = _context.evnerix_project_user.FirstOrDefault(f => f.mid == uid && f.projectid == pid)?.usergroupid ?? "0";
            var now = UnixTimeHelper.GetNow();
            int status = 0;
            var model = _context.evnerix_andon_info.FirstOrDefault(f => f.status != 0 && f.status < (int)AndonState.UnCaleOee && f.projectid.Equals(pid) && f.id.Equals(req.id));
            if (model == null)
            {
                throw new BadRequestException(TpmEnum.G综合错误);
            }
            model.status = req.type;
            model.cruent_level = 1;
            model.is_shutdown = (req.is_shutdown).ToInt();
            var handler = GetUserByMid(uid)?.name ?? "";
            // A detail row that records the requested status, the acting user's name and the
            // remark is staged for the record.
            _context.evnerix_andon_info_detail.Add(new evnerix_andon_info_detail()
            {
                andon_id = model.id,
                createtime = now,
                projectid = pid,
                status = req.type,
                user = handler,
                remark = req.remark
            });

            // Complete and Backtrack require the caller's group to equal either the usergroup or
            // the second_usergroup configured on the record's exception type, and each raises its
            // own error otherwise.
            if (req.type == (int)AndonState.Complete || req.type == (int)AndonState.Backtrack)
            {
                var exp = _context.evnerix_andon_expection_type.FirstOrDefault(f => f.projectid == pid && f.id == model.expection_type);
                if (exp == null)
                {
                    throw new BadRequestException(TpmEnum.A按id查询失败);
                }
                if (role.ToInt() != exp.usergroup && role.ToInt() != exp.second_usergroup)
                {
                    if (req.type == (int)AndonState.Complete)
                    {
                        throw new BadRequestException(TpmEnum.R请使用所属异常类型所配置的确认人员);
                    }
                    if (req.type == (int)AndonState.Backtrack)
                    {
                        throw new BadRequestException(TpmEnum.E请使用所配置的异常处理人员);
                    }
                }
            }
            // Approve requires a product code when the exception type is flagged both
            // is_passprocess and is_caloee.
            if (req.type == (int)AndonState.Approve)
            {
                var exp = _context.evnerix_andon_expection_type.FirstOrDefault(f => f.projectid == pid && f.id == model.expection_type);
                if (exp != null && exp.is_passprocess == 1 && exp.is_caloee == 1 && string.IsNullOrEmpty(req.product_code))
                {
                    throw new BadRequestException(TpmEnum.必须填写产品编码);
                }
            }
            // The stored status normally equals the requested type. Cancelbacktrack is the
            // exception: it returns the record to Complete and clears complete_time. The default
            // branch, which covers Approve, stamps approve_time and stores the product code.
            switch (req.type)
            {
                case (int)AndonState.UnCaleOee:
                    model.expection_type = req.expection;
                    status = (int)AndonState.UnCaleOee;
                    model.approve_time = now;
                    break;
                case (int)AndonState.Backtrack:
                    status = (int)AndonState.Backtrack;
                    model.complete_time = now;
                    model.remark = req.remark;
                    model.expection_type = req.expection;
                    break;
                case (int)AndonState.Complete:
                    model.handler = uid;
                    model.handle_time = now;
                    status = (int)AndonState.Complete;
                    break;
                case (int)AndonState.Cancelbacktrack:
                    status = (int)AndonState.Complete;
                    model.complete_time = 0;
                    break;
                default:
                    status = req.type;
                    model.approve_time = now;
                    model.product_code = req.product_code;
                    break;
            }
            // A non-empty remark overwrites the record's remark after the switch, including the
            // one Backtrack sets.
            if (!string.IsNullOrEmpty(req.remark))
            {
                model.remark = req.remark;
            }
            model.status = status;
            // The exception type is looked up again after the switch, because UnCaleOee and
            // Backtrack may have replaced it. This lookup has no project filter.
            var exptype = _context.evnerix_andon_expection_type.FirstOrDefault(f => f.id == model.expection_type);
            // A type marked to bypass the process is completed immediately, whatever the requested
            // status.
            if ((exptype?.is_passprocess ?? 0) == (int)PassProcess.绕过)
            {
                model.complete_time = now;
            }
            // When both start and end are supplied and the type does not count toward OEE, the
            // record's timestamps are rewritten to that window. A missing type defaults to 1 in
            // this check.
            if (req.start != 0 && req.end != 0 && (exptype?.is_caloee ?? 1) == (int)CascadeCaloee.不计算OEE)
            {
                model.approve_time = 0;
                // Earlier records with the same exception type and machine block the window if any
                // of them was approved after req.start or is still below UnCaleOee.
                var lastandons = _context.evnerix_andon_info.Where(f => f.expection_type == model.expection_type && f.machine == model.machine).ToList();
                if (lastandons.Any())
                {
                    var lastapprove = lastandons.Max(m => m.approve_time);
                    if (lastapprove > req.start)
                    {
                        throw new BadRequestException(TpmEnum.当前时间包含了上次的异常消号时间);
                    }
                }
                if (lastandons.Any(f => f.status < (int)AndonState.UnCaleOee))
                {
                    throw new BadRequestException(TpmEnum.当前时间包含了上次的异常消号时间);
                }
                model.create_time = req.start;
                model.handle_time = req.start;
                model.approve_time = req.end;
                model.complete_time = req.end;
            }
            // Update only marks the entity as modified in the context, and the caller's save
            // persists it together with the detail row.
            _context.evnerix_andon_info.Update(model);
            return true;
        }

        /// <summary>
        /// Returns the hourly rows of rate type 时效 for the given sections whose whole period falls
        /// between start and end.
        /// </summary>
        public List<evnerix_project_auto_calculation_data_ttlEx> GetOee(DateTime start, DateTime end, List<int> sections)
        {

            return _context.evnerix_project_auto_calculation_data_hour_ttl
                    .Where(f => f.status != 0 && f.ratetype == RateTypeEnum.时效 && f.starttime >= start && f.endtime <= end && sections.Contains(f.section))
                    .ToList();
        }
    }
}
