/*
 * Data access for project working calendar entities: the context goes to the generic base
 * repository, and no members are added.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
namespace Evnerix.Middlelayer.Repository.Repositories
{
    class WorkingCalendarRepository : ApiConfigRepositoryBase<evnerix_project_working_calendar>, IWorkingCalendarRepository
    {
        public WorkingCalendarRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
