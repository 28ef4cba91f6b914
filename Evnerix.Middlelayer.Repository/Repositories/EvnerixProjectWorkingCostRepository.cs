/*
 * Handles per-project worker costs, one cost row per user group. GetData filters active cost rows,
 * optionally by user group and page, and fills each result's group name and section from the
 * project's user groups. ImportData checks each imported row against the user groups and existing
 * costs and stops at the first row with problems. Only when every row passes does it add the new
 * costs and save them in one call.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common.Extensions;

///<summary>
///
///evnerix_project_working_cost的数据仓储接口实现文件
///
///<summary>

namespace Evnerix.Middlelayer.Repository.Repositories
{
    ///<summary>
    ///
    ///工程作业工人成本数据仓储接口的实现
    ///
    ///<summary>
    internal class EvnerixProjectWorkingCostRepository : ApiConfigRepositoryBase<evnerix_project_working_cost>, IEvnerixProjectWorkingCostRepository
    {
        /// <summary>
        /// Same context as the base class, used for the cost and usergroup tables.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectWorkingCostRepository(ApiConfigDbContext context)
            : base(context)
        {
            this._context = context;
        }

        /// <summary>
        /// 根据验收集合体查询作业工人成本
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public IPagedCollectionResult<ResponseSearchWorkingCost> GetData(RequestSearchWorkingCost condition, int pid)
        {
            // The projection comes before filtering, so the filter below is written against
            // ResponseSearchWorkingCost rather than the entity.
            var query = this._context.evnerix_project_working_cost
                .Where(f => f.status != 0 && f.projectid == pid)
                .Select(s => new ResponseSearchWorkingCost { complex_id = s.complex_id, complex_name = s.complex_name, id = s.id, usergroup_id = s.usergroup_id, work_cost = s.work_cost });

            // Starts as a match-all predicate; a usergroup_id of 0 means no group filter.
            System.Linq.Expressions.Expression<Func<ResponseSearchWorkingCost, System.Boolean>> conditionWhere = f => true;
            if (condition.usergroup_id != 0)//是否作业工人
            {
                conditionWhere = f => f.usergroup_id == condition.usergroup_id;//作业工人
            }
            // Counted over the whole filtered set before paging, so the total covers every match,
            // not just the returned page.
            int count = query.Count(conditionWhere);
            List<ResponseSearchWorkingCost> list;

            // page is 1-based and 0 means everything: page 3 with pagesize 20 skips 40 rows and
            // takes 20.
            if (condition.page == 0)//返回全部
            {
                list = query
                  .Where(conditionWhere).AsNoTracking().ToList();
            }
            else
            {
                list = query
                  .Where(conditionWhere).Skip((condition.page - 1) * condition.pagesize).Take(condition.pagesize).AsNoTracking().ToList();
            }
            // Loads the project's active groups once and matches them in memory; an item whose
            // group is not found gets an empty name and section 0.
            var usergroup = this._context.evnerix_project_usergroup.Where(f => f.status != 0 && f.projectid == pid).ToList();
            foreach (var item in list)
            {
                //获取作业工人名称
                var u = usergroup.FirstOrDefault(f => f.id == item.usergroup_id);
                item.usergroup_name = u?.title ?? "";
                item.sectionid = u?.sectionid ?? 0;
            }

            //返回结果集
            return new PagedCollectionResult<ResponseSearchWorkingCost>(list, count);
        }

        /// <summary>
        /// 点击提交导入工人成本
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public CommonImportResult ImportData(IEnumerable<ImportWorkingCost> data, int projectId, int userId)
        {
            List<string> errors = new List<string>();

            List<evnerix_project_working_cost> adds = new List<evnerix_project_working_cost>();
            // Incremented before each item is checked, so the first item is reported as row 2.
            int rowIndex = 1;
            DateTime createTime = DateTime.Now;

            foreach (ImportWorkingCost item in data)
            {
                rowIndex++;

                //重复校验及查询对应的数据
                var usergroup = this._context.evnerix_project_usergroup.FirstOrDefault(q => q.title == item.usergroup_name && q.projectid == projectId && q.status == 1);
                // The group is found by exact title within the project among active groups; an
                // unknown name records an error for this row.
                if (usergroup == null)//该项目不存在工人
                {
                    errors.Add(string.Format("{0},{1}", rowIndex, Convert.ToString(9000034)));
                }
                else//根据项目Id和工人
                {
                    //校验是否已经导入过
                    var hasExist = this._context.evnerix_project_working_cost.FirstOrDefault(f => f.status != 0
                    && f.projectid == projectId && f.usergroup_id == usergroup.id);
                    // A project may hold only one non-deleted cost per user group.
                    if (hasExist != null)//该项目已经存在该工人的成本
                    {
                        errors.Add(string.Format("{0},{1}", rowIndex, Convert.ToString(1000018)));
                    }
                    // Counts the name across the whole input, so every copy of a repeated name
                    // fails, the first one included.
                    int sameNameCount = data.Count(f => f.usergroup_name == item.usergroup_name);
                    if (sameNameCount > 1)//本次导入的excel里面存在工人
                    {
                        errors.Add(string.Format("{0},{1}", rowIndex, Convert.ToString(1000018)));
                    }
                }

                // Stops at the first row that produced errors and returns status 0 with entries
                // formatted "row,code" and joined by ";"; nothing has been added to the context
                // yet, so nothing is saved.
                if (errors.Any())
                {
                    return new CommonImportResult(0, string.Join(";", errors));
                }
                else
                {
                    adds.Add(new evnerix_project_working_cost()
                    {
                        create_time = createTime,//创建时间
                        creator = userId,//创建人id
                        editor = userId,//修改人id
                        projectid = projectId,//项目id
                        usergroup_id = usergroup.id,
                        work_cost = item.work_cost
                    });
                }
            }

            // Rows are attached only after all of them passed, so a rejected import leaves the
            // context untouched.
            foreach (var item in adds)
            {
                _context.evnerix_project_working_cost.Add(item);
            }

            try
            {
                // One SaveChanges for the whole batch; any exception it raises reaches the caller.
                _context.SaveChanges();
                return new CommonImportResult(1, "1");
            }
            catch
            {
                throw;
            }
        }

    }
}
