/*
 * Repository for dashboard page patial rows over the API configuration context. It has a
 * constructor only and leans entirely on ApiConfigRepositoryBase.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class DashboardPagePatialRepository : ApiConfigRepositoryBase<evnerix_project_dashboard_page_patial>, IDashboardPagePatialRepository
    {
        public DashboardPagePatialRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
