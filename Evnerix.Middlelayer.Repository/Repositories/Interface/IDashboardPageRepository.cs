/*
 * Config repository for dashboard pages. Its one extra query takes a name, a page and a page size,
 * and returns ResponseGetDashboardPage items rather than the entity type.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IDashboardPageRepository : IApiConfigRepositoryBase<evnerix_project_dashboard_page>
    {
        IPagedCollectionResult<ResponseGetDashboardPage> GetPagedDashPagedCollection(string name, int page, int pagesize);
    }
}
