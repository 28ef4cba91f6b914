/*
 * Declares the members shared by every TPM repository on top of IRepositoryBase, for any TEntity
 * derived from EntityBase. Each repository interface declared beside it extends this one. As a
 * result, every repository can walk the level section hierarchy, map machines to sections, read
 * repair helper rows, resolve users and the project language, and walk andon expection type trees,
 * whatever its own entity is. Some section and expection queries come in two forms: one takes a
 * project id, and the other takes a list the caller has already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Evnerix.Middlelayer.Repository;
using Evnerix.Middlelayer.Utility.Extensions;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    /// <summary>
    /// TPM 仓储基接口（TpmRepositoryBase 的公开方法）
    /// </summary>
    public interface ITpmRepositoryBase<TEntity> : IRepositoryBase<TEntity>
        where TEntity : EntityBase
    {
        IEnumerable<evnerix_project_level_section> GetParentLevelSections(int id, int projectid);
        IEnumerable<evnerix_project_level_section> GetSonLevelSections(int parentId, int projectid);
        IEnumerable<evnerix_project_level_section> GetAllSections(int projectid);
        /// <summary>
        /// Takes a loaded list instead of a project id, so a caller can pass in the result of
        /// GetAllSections.
        /// </summary>
        IEnumerable<evnerix_project_level_section> GetAllSonLevelSections(int parentId, IEnumerable<evnerix_project_level_section> list);
        /// <summary>
        /// Like GetAllSonLevelSections, it works from a list the caller supplies rather than from a
        /// project id.
        /// </summary>
        IEnumerable<evnerix_project_level_section> GetAllParentLevelSections(int id, IEnumerable<evnerix_project_level_section> list);
        /// <summary>
        /// Has the same shape as GetSonLevelSections: a parent id and a project id go in, and a
        /// sequence comes out.
        /// </summary>
        IEnumerable<evnerix_project_level_section> GetSonLevelSection(int parentId, int projectId);
        List<int> GetMachineIdsBySection(int parentId, int projectId);
        IEnumerable<evnerix_project_level_section> GetParentSelfLevelSections(int parentid, int projectid);
        evnerix_project_level_section GetLevelSectionByMachineId(int machineId, int projectId);
        evnerix_project_level_section GetTopLevelSection(int projectId);
        IEnumerable<evnerix_project_repair_add_user> GetAddUserListByRepairId(int repairId);
        IEnumerable<evnerix_project_machine_fault> GetMachineFaultByFaultId(int faultId, int projectId);
        evnerix_app_mute GetAppMuteByRepairId(int repairId, int projectId, int userId);
        /// <summary>
        /// Names Repository.Entities.evnerix_project_section in full, so the return type is that
        /// namespace's type.
        /// </summary>
        Repository.Entities.evnerix_project_section GetSectionByUserId(int userId);
        IEnumerable<evnerix_project_user> GetUserBySectionType(int projectId, int type);
        string GetUserOpenId(int mid, int projectId);
        int GetProjectLanguage(int projectId);
        evnerix_project_user GetUserByMid(int mid);
        IEnumerable<int> GetUserIdsByDepartment(int department, int projectId);
        IEnumerable<evnerix_andon_expection_type> GetExpectionSonLevel(int parent, int projectid);
        List<evnerix_andon_expection_type> GetExpectionSonSelfLevel(int parent, int projectid);
        IEnumerable<evnerix_andon_expection_type> GetExpectionParent (int id, int projectid);
        /// <summary>
        /// Overload of the two-argument GetExpectionParent that also takes a list of expection
        /// types.
        /// </summary>
        IEnumerable<evnerix_andon_expection_type> GetExpectionParent(int id, int projectid, List<evnerix_andon_expection_type> list);
    }
}
