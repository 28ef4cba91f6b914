/*
 * Binds the inherited config repository methods to evnerix_project_dashboard_page_patial_condition
 * and declares nothing of its own.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IDashboardPagePatialConditionRepository : IApiConfigRepositoryBase<evnerix_project_dashboard_page_patial_condition>
    {
    }
}
