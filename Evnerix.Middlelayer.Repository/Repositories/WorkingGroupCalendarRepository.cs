/*
 * Data access for project working group calendar entities: the context goes to the generic base
 * repository, and no members are added.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
namespace Evnerix.Middlelayer.Repository.Repositories
{
    class WorkingGroupCalendarRepository : ApiConfigRepositoryBase<evnerix_project_workinggroup_calendar>, IWorkingGroupCalendarRepository
    {
        public WorkingGroupCalendarRepository(ApiConfigDbContext context) : base(context)
        {
        }
    }
}
