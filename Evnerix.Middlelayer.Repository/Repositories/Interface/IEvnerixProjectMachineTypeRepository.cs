/*
 * Repository for machine types, fetched by parent through GetSonMachineTypes. It returns the type
 * tree, a parent's child types, a paged listing and an export filtered by parent type, child type
 * and name, the type ids under an id, and a bulk import.
 */
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.Repository.Paged;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectMachineTypeRepository : IApiConfigRepositoryBase<evnerix_project_machine_type>
    {
        IEnumerable<LevelSectionTree> GetLevelMachineTypes(int projectid);
        IEnumerable<evnerix_project_machine_type> GetSonMachineTypes(int parentId, int projectid);
        /// <summary>
        /// This overload's parameter list differs from the inherited GetPagedList, which takes an
        /// expression, so the two coexist. page and pagesize come last.
        /// </summary>
        IPagedCollectionResult<MachineType> GetPagedList(int parentType, int childType, string machineName, int projectid, int page, int pagesize);
        IList<int> GetMachineTypeIds(int id, int projectid);
        CommonImportResult ImportMachineTypes(IEnumerable<MachineTypeList> machineTypes, int projectid);
        IEnumerable<MachineType> ExportMachineTypes(int parentType, int childType, string machineName, int projectid);
        /// <summary>
        /// Has the same signature as GetMachineTypes on IEvnerixProjectMachineRepository.
        /// </summary>
        IEnumerable<MachineTypes> GetMachineTypes(IEnumerable<int> machineIds, int projectId);
        evnerix_project_machine_type GetMachineType(int typeId);
    }
}
