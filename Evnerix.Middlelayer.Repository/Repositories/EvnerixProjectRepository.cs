/*
 * Reads project-related lookup data through the shared context: active dashboard pages as id/title
 * pairs, and the users linked to active projects as either duty or sales person. Both queries keep
 * only rows with status 1. The dashboard list is materialized before it is returned, while the
 * user query is returned unexecuted.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixProjectRepository : ApiConfigRepositoryBase<evnerix_project>, IEvnerixProjectRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectRepository(ApiConfigDbContext context)
            : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 获取看板页面列表
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ResponseIdTitle> GetAllDashboards()
        {
            // The projection runs in the database, so only the id and page_title columns are
            // fetched for pages with status 1.
            var result = _context.evnerix_project_dashboard_page.Where(q => q.status == 1).Select(m => new ResponseIdTitle
            {
                id = m.id,
                title = m.page_title
            });
            return result.ToList();
        }

        /// <summary>
        /// 根据用户类型获取用户列表
        /// </summary>
        /// <param name="type">0=负责人 其他=销售</param>
        /// <returns></returns>
        public IEnumerable<ResponseGetAdminsForDorpdown> GetProjectUser(int type)
        {
            // Type 0 joins on the project's dutymid, and every other value, including negatives,
            // joins on salesmid. The join yields one row per active project, so a user linked to
            // three active projects appears three times.
            if (type == 0)
            {
                // The query is not executed here but when the caller enumerates it, so the context
                // must still be alive at that point.
                return _context.evnerix_project.Join(_context.evnerix_user, p => p.dutymid, u => u.id,
                    (p, u) => new { p, u })
                    .Where(h => h.p.status == 1)
                    .Select(h => new ResponseGetAdminsForDorpdown
                    {
                        id = h.u.id,
                        nickname = h.u.nickname,
                        realname = h.u.realname,
                        roleid = h.u.roleid
                    });
            }
            else
            {
                return _context.evnerix_project.Join(_context.evnerix_user, p => p.salesmid, u => u.id,
                    (p, u) => new { p, u })
                    .Where(h => h.p.status == 1)
                    .Select(h => new ResponseGetAdminsForDorpdown
                    {
                        id = h.u.id,
                        nickname = h.u.nickname,
                        realname = h.u.realname,
                        roleid = h.u.roleid
                    });
            }
        }

        private sealed class ProjectCondition
        {
            public string title;
            public string mid;
            public string companyid;
            public string dutymid;
            public string salesmid;
            public string typeid;
        }
    }
}
