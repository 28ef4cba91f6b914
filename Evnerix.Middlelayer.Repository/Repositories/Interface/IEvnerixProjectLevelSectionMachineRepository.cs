/*
 * Repository over the link between sections and machines. Its extra methods return a section's
 * machines in a plain and an NC form, station id/name pairs, sections, a second-level id, stations
 * for a user, and a section tree for a set of section ids. Each is scoped by project except
 * GetGroupStationsByUserId.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectLevelSectionMachineRepository : IApiConfigRepositoryBase<evnerix_project_level_section_machine>
    {
        ResponseGetSectionMachine GetSectionMachine(int projectId, int sectionid);
        IEnumerable<ResponseIdName> GetStations(int projectId);
        IEnumerable<evnerix_project_level_section> GetLastSection(int projectId);
        int GetSecondLevelId(int projectId);
        IEnumerable<evnerix_project_station> GetGroupStationsByUserId(int userId, int time);
        IEnumerable<evnerix_project_level_section> GetSectionTreeBySectionIds(IEnumerable<int> sectionIds, int projectId);
        ResponseGetSectionMachine GetNCSectionMachine(int projectId, int sectionid);
    }
}
