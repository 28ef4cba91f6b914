/*
 * Binds the generic repository base to evnerix_project_workinggroup_calendar and adds no members
 * of its own.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IWorkingGroupCalendarRepository : IApiConfigRepositoryBase<evnerix_project_workinggroup_calendar>
    {
    }
}
