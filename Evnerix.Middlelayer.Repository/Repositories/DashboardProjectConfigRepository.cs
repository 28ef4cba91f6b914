/*
 * Repository for dashboard project config rows. It hands the API configuration context to
 * ApiConfigRepositoryBase and adds no members.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories
{
    internal class DashboardProjectConfigRepository : ApiConfigRepositoryBase<evnerix_project_dashboard_project_config>, IDashboardProjectConfigRepository
    {
        public DashboardProjectConfigRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
