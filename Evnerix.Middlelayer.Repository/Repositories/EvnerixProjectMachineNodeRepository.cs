/*
 * Returns one page of a project's active machine node records, filtered by an optional time range
 * and machine and ordered by node_time. It then fills in each row's operator name and machine name
 * from that project's active user and machine records. The total count comes from the same
 * filtered query as the page.
 */
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Log;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    /// <summary>
    /// 项目设备数据结点记录dao
    /// </summary>
    internal class EvnerixProjectMachineNodeRepository : ApiConfigRepositoryBase<evnerix_project_machine_node>, IEvnerixProjectMachineNodeRepository
    {
        private readonly ApiConfigDbContext _context;


        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="context"></param>
        public EvnerixProjectMachineNodeRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 获取设备结点信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pid">项目id</param>
        /// <returns></returns>
        public IPagedCollectionResult<ResponseMachineNode> GetData(RequestMachineNode condition, int pid)
        {
            System.Linq.Expressions.Expression<System.Func<evnerix_project_machine_node, bool>> n = f => true;
            // A zero bound or a reversed range, such as starttime 100 with endtime 50, leaves the
            // accept-all time filter in place.
            if (condition.starttime != 0 && condition.endtime != 0 && condition.starttime <= condition.endtime)
            {
                n = f => f.node_time >= condition.starttime && f.node_time <= condition.endtime;
            }
            System.Linq.Expressions.Expression<System.Func<evnerix_project_machine_node, bool>> mn = f => true;
            if (condition.machine != 0)
            {
                mn = f => f.machine.Equals(condition.machine);
            }
            var user = _context.evnerix_project_machine_node.Where(f => f.projectid.Equals(pid) && f.status == 1).OrderBy(o => o.node_time);
            var where = n.And(mn);
            // The count is taken over every filtered row before paging, so it gives the overall
            // total rather than the page size.
            var t = user.Count(where);
            // Page numbers start at 1: page 2 with pagesize 10 skips 10 rows and takes the next
            // 10.
            var data = user.Where(where).Skip((condition.page - 1) * condition.pagesize).Take(condition.pagesize).AsNoTracking().ToList();
            var result = Mapper<evnerix_project_machine_node, ResponseMachineNode>.MapList(data);
            foreach (var item in result)
            {
                // These lookups run one query per returned row, and an unmatched user or machine
                // leaves an empty string.
                item.node_operator_name = _context.evnerix_project_user.FirstOrDefault(f => f.mid.Equals(item.node_operator) && f.projectid.Equals(pid) && f.status == 1)?.name ?? "";
                item.machine_name = _context.evnerix_project_machine.FirstOrDefault(f => f.id.Equals(item.machine) && f.projectid.Equals(pid) && f.status == 1)?.title ?? "";
            }
            return new PagedCollectionResult<ResponseMachineNode>(result,t);
        }
    }
}
