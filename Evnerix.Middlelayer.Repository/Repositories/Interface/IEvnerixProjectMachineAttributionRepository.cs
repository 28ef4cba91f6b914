/*
 * Repository for machine attribution records. It assembles section trees with machines attached
 * and imports rows that pair sections with machines. Tree methods return
 * List<ResponseGetSectionTree>. Some take lists the caller has already loaded, such as sections,
 * attributions and machines, while others take only a project and a parent id. attribution
 * defaults to 0 in every tree method that has it.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Extensions;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Common.ModuleEnum;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository.Extensions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectMachineAttributionRepository : IApiConfigRepositoryBase<evnerix_project_machine_attribution>
    {
        List<ResponseGetSectionTree> GetSectionChildren(int pid, int parentid, List<evnerix_project_level_section> sections, int lastLevel, List<evnerix_project_machine_attribution> attrs, int attribution = 0);
        /// <summary>
        /// isShowSparepart is optional and defaults to false. stations narrows the call to a list
        /// of ids.
        /// </summary>
        List<ResponseGetSectionTree> GetAttributionTreeDataBySection(int pid, int parentid, List<int> stations, bool isShowSparepart = false);
        CommonImportResult ImportData(IEnumerable<LevelSectionEntity> levelmachine, int projectId, int userId);
        /// <summary>
        /// Returns evnerix_project_sparepart_ex rows for one project.
        /// </summary>
        List<evnerix_project_sparepart_ex> Getsparepart(int projectid);
        /// <summary>
        /// machineLevel defaults to an empty string.
        /// </summary>
        List<ResponseGetSectionTree> GetSectionTreeChildrens(int pid, int parentid, int attribution = 0, string machineLevel = "");
        List<ResponseGetSectionTree> GetSectionTreeData(List<evnerix_project_level_section> sectionList, List<evnerix_project_machine_attribution> attributionList, List<evnerix_project_machine> machineList, int parentid, int attribution = 0);
    }
}
