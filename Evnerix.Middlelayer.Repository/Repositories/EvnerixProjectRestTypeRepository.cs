/*
 * Lists the active rest types of one project a page at a time, returning that page together with
 * the total count of matching rows.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Paged;

using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class EvnerixProjectRestTypeRepository : ApiConfigRepositoryBase<evnerix_project_rest_type>, IEvnerixProjectRestTypeRepository
    {
        private readonly ApiConfigDbContext _context;

        public EvnerixProjectRestTypeRepository(ApiConfigDbContext context)
            : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// 获取休假列表
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pagesize">每页多少</param>
        /// <returns></returns>
        public IPagedCollectionResult<evnerix_project_rest_type> GetRestList(int page, int pagesize, int projectId)
        {
            var where = _context.evnerix_project_rest_type.Where(q => q.status == 1 && q.projectid == projectId);

            // The total counts every active row of the project before paging, so the caller can
            // work out the page count. The count and the page fetch run as two separate queries.
            int total = where.Count();
            // Page is 1-based: page 3 with pagesize 10 skips 20 rows and takes rows 21 to 30. The
            // rows are read without change tracking.
            List<evnerix_project_rest_type> result = where
                                           .Skip((page - 1) * pagesize)
                                           .Take(pagesize)
                                           .AsNoTracking()
                                           .ToList();
            return new PagedCollectionResult<evnerix_project_rest_type>(result, total);
        }
    }
}
