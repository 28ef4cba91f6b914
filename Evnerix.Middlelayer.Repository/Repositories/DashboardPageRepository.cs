/*
 * Lists active dashboard pages as a paged, optionally title-filtered result. One projected query
 * feeds both a total count and a single page of rows.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class DashboardPageRepository : ApiConfigRepositoryBase<evnerix_project_dashboard_page>, IDashboardPageRepository
    {
        /// <summary>
        /// Kept so the page query can reach the page table directly on the same context the base
        /// class receives.
        /// </summary>
        private readonly ApiConfigDbContext _context;

        public DashboardPageRepository(ApiConfigDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// Page numbers start at 1. With page 2 and pagesize 10, ten rows are skipped and at most
        /// ten are returned.
        /// </summary>
        public IPagedCollectionResult<ResponseGetDashboardPage> GetPagedDashPagedCollection(string name, int page, int pagesize)
        {
            // Only rows with status on are listed; the projection runs in the database, so the
            // filter applies to page_title.
            var query = _context.evnerix_project_dashboard_page.Where(q => q.status == (int)DataSwitch.on).Select(q => new ResponseGetDashboardPage()
            {
                id = q.id,
                page_title = q.page_title,
                page_code = q.page_code,
                description = q.page_description
            });

            // Starts as always-true, so a blank or whitespace name keeps every active page.
            Expression<Func<ResponseGetDashboardPage, bool>> condition = q => true;
            if(!string.IsNullOrWhiteSpace(name))//根据页面名搜索
            {
                condition = q => q.page_title.Contains(name);
            }

            // The count and the page are separate database queries with the same filter, so count
            // is the full match total, not the page size.
            var count = query.Where(condition).Count();
            var result = query.Where(condition).Skip((page - 1) * pagesize).Take(pagesize).AsNoTracking().ToList();

            return new PagedCollectionResult<ResponseGetDashboardPage>(result, count);
        }
    }
}
