/*
 * Repository for a project's section hierarchy. It builds section trees as LevelSectionTree or
 * ResponseGetSectionTree, lists sections by level, parent or line, turns a section or a machine
 * into a string, and adds sections one at a time or in bulk. The same project id is named pid,
 * projectid or projectId from one method to the next.
 */
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Entities.Paging;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Request;
using Evnerix.Middlelayer.Repository.Response;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectLevelSectionRepository : IApiConfigRepositoryBase<evnerix_project_level_section>
    {
        /// <summary>
        /// canselected is optional, so callers that omit it pass zero.
        /// </summary>
        IEnumerable<LevelSectionTree> GetLevelSectionTree(int projectid, int canselected = 0);
        bool AddLevelSections(List<AddProjectLevelSection> sections, int projectId);
        IEnumerable<ResponseIdName> GetSectionIdNamesByLevel(int levelId, int parentId, int projectId);
        IEnumerable<evnerix_project_level_section> GetAccLines(int projectId);
        IEnumerable<evnerix_project_level_section> GetAccStation(int projectId);
        IEnumerable<evnerix_project_level_section> GetAccStationByline(int projectId, int line);
        IEnumerable<evnerix_project_level_section> Getline(int projectId, int line);
        int GetlineId(int station, int projectId);
        List<LevelSectionTree> GetSectionData(int pid, int parentid);
        string GetSectionString(int pid, int sectionid);
        string GetSectionStringByMid(int pid, int machineid);
        /// <summary>
        /// Adding a single section returns an int, while AddLevelSections reports only a bool.
        /// </summary>
        int AddLevelSection(evnerix_project_level_section levelSection);
        List<evnerix_project_level_section> getAllTreeData(int pid);
        /// <summary>
        /// Takes the full section list as an argument, such as the list getAllTreeData returns for
        /// the same pid, along with a parent id and a maximum level id.
        /// </summary>
        List<ResponseGetSectionTree> GetSectionChildren(List<evnerix_project_level_section> alltreedata, int parentid, int pid, int maxlevelId);
        /// <summary>
        /// Returns the same tree type as GetSectionChildren, but takes condition and display values
        /// one by one instead of a preloaded section list.
        /// </summary>
        List<ResponseGetSectionTree> GetSectionChildrenFromRotation(string condition, string acc_text_value, int right_article_num, double right_foot_online, double right_foot_offline, int parentid, int pid, int maxlevelId);
        List<evnerix_project_level_section> GetSectionFamilyList(int id, int pid);
        /// <summary>
        /// Maps a title string to an int.
        /// </summary>
        int ConvetTitle(string strTile);
    }
}
