/*
 * Reads andon process settings for a project from the TPM database context and validates whether a
 * person may act on a machine. The paged query loads a page of active processes, optionally
 * filtered by name. Group titles and user names for the project are loaded once per call, and each
 * process row then loads its own plan report levels and plan reports to build an escalation node
 * string, six level entries and time entries. The check method walks a chain: the group, the
 * started working-group plans for its section, the person in one of those plans, and the machine
 * in that person's plan. It returns false at the first missing link, logging from the plan step
 * onward.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Log;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class EvnerixAndonProcessRepository : TpmRepositoryBase<evnerix_andon_process>, IEvnerixAndonProcessRepository
    {
        private readonly ApiTpmDbContext _context;

        public EvnerixAndonProcessRepository(ApiTpmDbContext context) : base(context)
        {
            _context = context;
        }
        public IPagedCollectionResult<ResponseAndonProcess> GetAndonProcessData(string name, int projectid, int page, int pagesize)
        {
            List<ResponseAndonProcess> lsp = new List<ResponseAndonProcess>();
            // This stays an unexecuted query, so it is reused at the end to count every matching
            // row, with the name filter but without paging.
            var result = _context.evnerix_andon_process.Where(f => f.projectid.Equals(projectid) && f.status == 1);

            if (!string.IsNullOrEmpty(name))
            {
                result = result.Where(f => f.name.Contains(name));
            }

            // Pages start at 1: with pagesize 10, page 1 skips 0 rows and page 3 skips 20.
            var result1 = result.OrderBy(f => f.id).Skip((page - 1) * pagesize)
            .Take(pagesize)
            .AsNoTracking()
            .ToList();

            // Active project users are only used to resolve the creator's name by mid.
            var result2 = _context.evnerix_project_user.Where(f => f.projectid.Equals(projectid) && f.status == 1).AsNoTracking().ToList();

            // Active user groups are looked up in memory by id for titles in both the node string
            // and the level entries.
            var result3 = _context.evnerix_project_usergroup.Where(f => f.projectid.Equals(projectid) && f.status == 1).AsNoTracking().ToList();

            foreach (var item in result1)
            {
                var data = Mapper<evnerix_andon_process, ResponseAndonProcess>.Map(item);
                //处理层数据
                var result4 = _context.evnerix_project_plan_report_level.Where(f => f.project_id.Equals(projectid) && f.status == 1 && f.process_code.Equals(item.code) && f.mode == 0).AsNoTracking().ToList();
                if (result4 != null && result4.Any())
                {
                    // Levels are visited in ascending order, and each group title is followed by a
                    // comma, or by a dash when the row is the last one of its level; level 1
                    // groups A, B and level 2 group C give "A,B-C-".
                    foreach (var node in result4.OrderBy(f => f.level).ToList())
                    {
                        // This takes the last row of the level in the order the rows came back,
                        // not the sorted order.
                        var last = result4.Where(f => f.level == node.level).Last().id;

                        var group = result3.FirstOrDefault(f => f.id.Equals(node.usergroup_id));
                        // A group id with no active group adds no title, but its separator is
                        // still appended.
                        if (group != null)
                        {
                            data.node += group.title;
                        }

                        if (node.id != last)
                        {
                            data.node += ",";
                        }
                        else
                        {
                            data.node += "-";
                        }
                    }
                    // This drops the final dash, so the example becomes "A,B-C".
                    data.node = data.node.TrimEnd('-');

                    // Levels 1 through 6 are all added, with empty lists for levels that have no
                    // rows, but only when the process has at least one level row.
                    for (int i = 1; i < 7; i++)
                    {
                        var variable = new ResponseProcessLevel
                        {
                            level = i,
                            groupname = new List<string>(),
                            usergroup = new List<int>()
                        };

                        var usergroup = result4.Where(f => f.level == i).Select(s => s.usergroup_id);
                        if (usergroup != null && usergroup.Any())
                        {
                            var group = result3.Where(f => usergroup.Contains(f.id));
                            // Titles follow the order of the group list, not the order of the ids
                            // in usergroup.
                            variable.groupname = group.Select(s => s.title).ToList();
                            variable.usergroup = usergroup.ToList();
                        }
                        data.ProcessLevel.Add(variable);
                    }
                }
                // An unknown creator gives an empty name rather than null.
                data.creator_name = result2.FirstOrDefault(f => f.mid.Equals(data.creator))?.name ?? "";
                var result5 = _context.evnerix_project_plan_report.Where(f => f.projectid.Equals(projectid) && f.status == 1 && f.process_code.Equals(item.code) && f.mode == 0).AsNoTracking().ToList();
                if (result5 != null && result5.Any())
                {
                    foreach (var time in result5)
                    {
                        // Each time key joins the report's start level and type, such as "2_1".
                        data.Time.Add(time.start_level.ToString() + "_" + time.type.ToString());
                        data.ProcessTime.Add(Mapper<evnerix_project_plan_report, ResponseProcessTime>.Map(time));
                    }
                }

                lsp.Add(data);
            }
            // The total runs a second database query over the filtered set.
            return new PagedCollectionResult<ResponseAndonProcess>(lsp, result.Count());


        }


        /// <summary>
        /// Returns true only when the active group, an active started plan for its section, the
        /// person in one of those plans and the machine assigned in the person's plan all exist.
        /// </summary>
        public bool CheckInfo(int projectid, int mid, int groupid, int machine)
        {
            bool result = false;

            //查看班组是否存在
            var groupData = _context.evnerix_project_usergroup.FirstOrDefault(f => f.id.Equals(groupid) && f.status == 1 && f.projectid.Equals(projectid));
            if (groupData == null)
            {
                return result;
            }

            var groupPlanData = _context.evnerix_project_working_group.Where(f => f.status == 1 && f.project_id.Equals(projectid) && f.section_id.Equals(groupData.sectionid) && f.start_date <= DateTime.Now);
            if (!groupPlanData.Any())
            {
                Logger.WriteLineInfo($"groupid:{groupData.parentid}没有维护班组计划！");
                return result;
            }
            // The ids are materialized so the next query can filter on them as a list.
            var workingGroupIds = groupPlanData.Select(s => s.id).ToList();

            //查看人员是否存在
            var manPower = _context.evnerix_project_working_relation_user.FirstOrDefault(f => f.projectid == projectid && workingGroupIds.Contains(f.workgroup_id) && f.employ == mid && f.status == 1);
            if (manPower == null)
            {
                Logger.WriteLineInfo($"groupid:{groupData.parentid} 人员 {mid}没有！");
                return false;
            }

            //查看设备是否维护
            var deviceData = _context.evnerix_project_working_relation_machine.FirstOrDefault(f => f.projectid == projectid && f.workgroup_id == manPower.workgroup_id && f.machine == machine && f.status == 1);
            // The machine must belong to the same working group as the person's matched plan row.
            if (deviceData == null)
            {
                Logger.WriteLineInfo($"groupid:{groupData.parentid} machine {machine}没有分配！");
                return false;
            }

            return true;
        }
    }
}
