/*
 * Imports working groups for a project from parsed rows and returns filtered, paged group lists.
 * ImportGroups validates rows in section then group-name order against users, sections, existing
 * groups and shifts, stopping with coded messages at the first row that fails. Only when every row
 * passes does it merge rows sharing a name into new groups and save them with one SaveChanges.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class WorkingGroupRepository : ApiConfigRepositoryBase<evnerix_project_working_group>, IWorkingGroupRepository
    {
        private readonly ApiConfigDbContext _context;

        public WorkingGroupRepository(ApiConfigDbContext context) : base(context)
        {
            this._context = context;
        }

        /// <summary>
        /// Returns CommonImportResult(1, "1") on success, or (0, messages) with "row,code" pairs
        /// joined by ";", such as "2,9000036;2,9000035".
        /// </summary>
        public Utility.ImportEntities.CommonImportResult ImportGroups(IEnumerable<WorkingGroupList> data,int projectId,int userId)
        {

            List<string> errMsgs = new List<string>();
            List<evnerix_project_working_group> entitys = new List<evnerix_project_working_group>();
            // Incremented before use, so the first row reports as 2; numbers follow sorted order,
            // not input order.
            int i = 1;
            foreach (var item in data.OrderBy(q => q.SectionName).ThenBy(q => q.GroupName).ToList())
            {
                var infoData = new evnerix_project_working_group();
                i++;
                //查询是否存在人员编辑
                var relationUsers = _context.evnerix_project_user.FirstOrDefault(q => q.work_code == item.Code && q.projectid == projectId&&q.status==1);
                // The row fails with 9000036 when no active user in the project has the row's Code
                // as work_code.
                if(relationUsers==null)
                {
                    errMsgs.Add(string.Format("{0},{1}", i, Convert.ToString(9000036)));
                }

                //查询是否存在班组
                var sectionInfo = _context.evnerix_project_section.FirstOrDefault(q => q.title == item.SectionName && q.projectid == projectId && q.status==1);
                // The section is matched by title within the project; a missing one gives 9000035.
                if (sectionInfo == null)
                {
                    errMsgs.Add(string.Format("{0},{1}", i, Convert.ToString(9000035)));
                }

                //查询是否存在班次名
                var workingGroupInfo = _context.evnerix_project_working_group.FirstOrDefault(q => q.name == item.GroupName && q.project_id == projectId && q.status==1);
                // An active group with this name already in the project gives 9000457; duplicate
                // names among the imported rows are merged later instead.
                if (workingGroupInfo != null)
                {
                    errMsgs.Add(string.Format("{0},{1}", i, Convert.ToString(9000457)));
                }

                //查询班次轮休是否匹配
                var groupItemListAll = data.Where(q => q.GroupName == item.GroupName&&q.SectionName==item.SectionName);
                foreach (var nextItem in groupItemListAll)
                {
                    if (!nextItem.DateList.SequenceEqual(item.DateList))
                    {
                        errMsgs.Add(string.Format("{0},{1}", i, Convert.ToString(9000458)));
                        break;
                    }
                }

                //班次开始日期
                if (item.StartDate.ToDateTime() == DateTime.MinValue)
                {
                    errMsgs.Add(string.Format("{0},{1}", i, Convert.ToString(9100012)));
                }

                //步骤
                string shiftIds = string.Empty;
                // Each shift title resolves to an id; a missing title adds 9000070, found ids
                // build a list like "3,7,".
                foreach (var shift in item.DateList)
                {
                    var shiftInfo = _context.evnerix_project_shift.FirstOrDefault(q => q.title == shift && q.projectid == projectId && q.status == 1);
                    if (shiftInfo == null)
                    {
                        errMsgs.Add(string.Format("{0},{1}", i, Convert.ToString(9000070)));
                    }
                    else
                    {
                        shiftIds = shiftIds + shiftInfo.id.ToString() + ",";
                    }
                }

                // Checked inside the loop, so the first row with any error returns at once and
                // nothing is saved; this keeps sectionInfo and relationUsers non-null below.
                if (errMsgs.Any())
                {
                    return new CommonImportResult(0, string.Join(";", errMsgs));
                }

                infoData.name = item.GroupName;
                // The count of DateList entries, so three shift titles give 3.
                infoData.interval = item.DateList.Count;
                infoData.section_id = sectionInfo.id;
                infoData.user_mids = relationUsers.mid.ToString();
                infoData.shift_ids = shiftIds.TrimEnd(',');
                infoData.start_date = item.StartDate.ToDateTime();
                entitys.Add(infoData);
            }

            // Rows merge by name alone, so rows with the same name from different sections become
            // one group using the first row's section.
            var names = entitys.Select(m => m.name).Distinct().ToList();

            foreach (var name in names)
            {
                var sameNameRows = entitys.Where(q => q.name == name);
                if (!sameNameRows.Any())
                {
                    continue;
                }
                var entityData = sameNameRows.First();
                // Interval, section, shifts and start date come from the first row of the name;
                // only user_mids is combined, so mids 5 and 8 give "5,8".
                var workingGroup = new evnerix_project_working_group()
                {
                    project_id = projectId,
                    create_time = DateTime.Now,
                    creator_mid = userId,
                    interval = entityData.interval,
                    name = name,
                    section_id = entityData.section_id,
                    shift_ids = entityData.shift_ids,
                    user_mids = String.Join(",", sameNameRows.Select(m => m.user_mids).ToList()),
                    start_date=entityData.start_date
                } ;
                _context.evnerix_project_working_group.Add(workingGroup);
                
            }

            try
            {
                // One SaveChanges for all new groups; with empty input nothing is saved and
                // success is still returned.
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw ;
            }
        }

        /// <summary>
        /// 按分区、班组、班次、人员筛选项目的班组并分页
        /// </summary>
        public IPagedCollectionResult<ResponseGetWorkingGroups> GetPagedCollectionResult(RequestGetWorkingGroups request, int projectId)
        {
            // Project, status, group and section filters run in the database, with 0 meaning no
            // filter; after ToList the shift and user filters run in memory.
            var groups = _context.evnerix_project_working_group.AsNoTracking()
                .Where(q => q.project_id == projectId && q.status == 1 && (request.workgroup_id == 0 || q.id == request.workgroup_id)
                            && (request.sectionId == 0 || q.section_id == request.sectionId))
                .OrderByDescending(q => q.id).ToList()
                .Where(q => (request.shiftId == 0 || q.shiftSplit.Contains(request.shiftId))
                            && (request.userId == 0 || q.midSplit.Contains(request.userId))).ToList();
            // Page is 1-based: page 2 with pagesize 10 skips 10 rows and takes the next 10.
            var page = groups.Skip((request.page - 1) * request.pagesize).Take(request.pagesize);
            return new PagedCollectionResult<ResponseGetWorkingGroups>(Mapper<evnerix_project_working_group, ResponseGetWorkingGroups>.MapList(page.ToList()), groups.Count);
        }
    }
}
