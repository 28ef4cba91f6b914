/*
 * Extends the generic repository contract for config-database entities with lookups over a
 * project's section hierarchy, its machines and its dictionaries. The constraint TEntity :
 * ConfigEntityBase only compiles if ConfigEntityBase derives from EntityBase, because the base
 * interface requires that. All methods but GetMachineAttributionByMachineId take a project id
 * alongside the record id. Several section queries come in a plain form and an NC form, paired for
 * machine ids, section records and lookups by section ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Query;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.Extensions.Maps;
using Evnerix.Middlelayer.Dapper;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    /// <summary>
    /// 配置库仓储基接口（ApiConfigRepositoryBase 的公开方法）
    /// </summary>
    public interface IApiConfigRepositoryBase<TEntity> : IRepositoryBase<TEntity>
        where TEntity : ConfigEntityBase
    {
        int GetProjectLanguage(int projectId);
        IEnumerable<int> GetLevelSectionIds(int id, int projectid);
        IEnumerable<string> GetLevelSectionTitles(int id, int projectid);
        IEnumerable<evnerix_project_level_section> GetParentLevelSections(int id, int projectid);
        IEnumerable<evnerix_project_level_section> GetSonLevelSections(int parentId, int projectid);
        IEnumerable<evnerix_project_level_section> GetLevelSections(int id, int projectid);
        IEnumerable<ResponseKeyValue> GetDictKeyValues(int projectId, string key);
        evnerix_project_level_section GetLevelSection(int id, int projectid);
        IEnumerable<evnerix_project_level_section> GetSecondLevelSection(int projectid);
        evnerix_project_machine_attribution GetMachineAttributionByMachineId(int machineId);
        IEnumerable<evnerix_project_level_section> GetParentSelfLevelSections(int parentid, int projectid);
        IEnumerable<int> GetMachineIdsBySectionIds(IEnumerable<int> sectionIds, int projectid);
        IEnumerable<evnerix_project_level_section> GetLevelSectionsBySectionIds(IEnumerable<int> sectionIds, int projectid);
        IEnumerable<int> GetLevelSectionMachineIds(int id, int projectid);
        IEnumerable<int> GetNCLevelSectionMachineIds(int id, int projectid);
        IEnumerable<evnerix_project_level_section> GetNCLevelSections(int id, int projectid);
        /// <summary>
        /// dashboarSlicedata is optional, so callers that omit it get the false path.
        /// </summary>
        IEnumerable<int> GetNCMachineIdsBySectionIds(IEnumerable<int> sectionIds, int projectid, bool dashboarSlicedata = false);
        IEnumerable<int> GetOrderByNCMachineIds(IEnumerable<int> sectionIds, int projectid);
        /// <summary>
        /// Both location lookups return one string, one keyed by section and one by machine.
        /// </summary>
        string GetMachineLocationBySectionId(int sectionId, int projectId);
        string GetMachineLocationByMachineId(int machineId, int projectId);
        IEnumerable<evnerix_project_machine_attribution> GetSonLevelMachineAttribution(int parentId, int projectid);
        IEnumerable<evnerix_project_machine_attribution> GetParentLevelAttribution(int id, int projectid);
        /// <summary>
        /// mids arrives as a single string, not as a list of ids.
        /// </summary>
        string GetUserNamesByMids(string mids, int projectId);
        int GetSectionByMachine(int id, int projectid);
        /// <summary>
        /// Takes a sequence of CncSliceSate values together with a machine, a project and a
        /// start/end window, and returns a sequence of the same type.
        /// </summary>
        IEnumerable<Middlelayer.Dapper.ResultData.CncSliceSate> GetsliceSates(IEnumerable<Middlelayer.Dapper.ResultData.CncSliceSate> sliceSates, int machineId, int projectid, DateTime start, DateTime end);
    }
}
