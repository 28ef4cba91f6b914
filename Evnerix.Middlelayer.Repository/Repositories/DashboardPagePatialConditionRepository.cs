/*
 * Repository for dashboard page patial condition rows. It passes the API configuration context to
 * ApiConfigRepositoryBase and defines nothing else.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class DashboardPagePatialConditionRepository : ApiConfigRepositoryBase<evnerix_project_dashboard_page_patial_condition>, IDashboardPagePatialConditionRepository
    {
        public DashboardPagePatialConditionRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
