/*
 * Main machine repository. It offers a paged machine search, details for one machine, two import
 * paths, and lookups that connect machines, sections and types in both directions, several of them
 * in a plain and an NC form. GetMahcineIdBySection and GetNCMahcineIdBySection take only a section
 * id, while their sibling lookups also take a project id.
 */
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectMachineRepository : IApiConfigRepositoryBase<evnerix_project_machine>
    {
        /// <summary>
        /// Filters arrive as separate arguments: made_date and attribution are strings, typeIds is
        /// a list, and page and pagesize come last.
        /// </summary>
        IPagedCollectionResult<Machine> GetPagedMachines(int childTypeId, int parentMachinetype, string code, string factory, string made_date, int projectId, string attribution, IList<int> typeIds, int page, int pagesize);
        MachineInfo GetMachineInfo(int id);
        CommonImportResult ImportMachines(IEnumerable<MachineList> machines, int mid,int projectid);
        /// <summary>
        /// Unlike ImportMachines, this path takes MachineEntityList rows and an ip string along
        /// with mid and the project.
        /// </summary>
        CommonImportResult ImportMachinesCalnora(IEnumerable<MachineEntityList> machines, int mid,string ip, int projectid);
        IEnumerable<MachineTypes> GetMachineTypes(IEnumerable<int> machineIds,int projectId);
        int GetMahcineIdBySection(int sectionId);
        IEnumerable<ResponseGetUserCode> GetUserCodes(string keyword, int projectId);
        ResponseIdName GetSectionByMachineId(int machineId, int projectId);
        ResponseIdName GetMachineBySectionId(int sectionId, int projectId);
        IEnumerable<evnerix_project_level_section> GetLevelSectionsByLevelId(int levelId, int projectId);
        IEnumerable<int> GetSectionIdsByMahcineIds(IEnumerable<int> machineIds, int projectId);
        List<int> GetParentLevelSectionIds(int sectionId, int projectId);
        IEnumerable<int> GetNCSectionIdsByMahcineIds(IEnumerable<int> machineIds, int projectId);
        ResponseIdName GetNCMachineBySectionId(int sectionId, int projectId);
        int GetNCMahcineIdBySection(int sectionId);
        List<evnerix_project_machine> GetMachineEntityBySection(int section, int projectid);
        /// <summary>
        /// Returns a string and also sets sectionId through the out parameter, so a caller gets
        /// both from one call. The caller supplies the list of levels.
        /// </summary>
        string GetLevelSectionTitles(int machineId, int projectid, List<evnerix_project_level> levels, out int sectionId);
        string GetMachineAndSectionName(int machineId, int pid);
        List<MachinLocation> GetMachineLocationForDashboard(List<int> machineids,int projectid);
        /// <summary>
        /// Takes no project id and returns evnerix_project rows.
        /// </summary>
        List<evnerix_project> GetProjectList();
    }
}
