/*
 * Extends the generic repository for evnerix_project_shift with two reads: strings for a section,
 * shift, department and project, and an int-keyed dictionary built from a list of ids and a user
 * id.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectShiftRepository : IApiConfigRepositoryBase<evnerix_project_shift>
    {
        IEnumerable<string> GetSectionShiftUserLists(int sectionid, int shiftid, int departmentid, int projectid);
        Dictionary<int, string> GetCurrentShit(List<int> wprkGroupShift, int userid);
    }
}
