/*
 * Repository for project levels. It adds an id/title listing, a create call from a title, parent,
 * level and project that returns an int, a title lookup for one id, and a bulk import of
 * LevelSectionEntity rows reported through CommonImportResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ExcelImport;
using Evnerix.Middlelayer.Utility.ImportEntities;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixProjectLevelRepository : IApiConfigRepositoryBase<evnerix_project_level>
    {
        IEnumerable<IdTitle> GetProjectListsWithout();
        int InsertAndGetId(string title, int parentid, int levelid, int projectid);
        IEnumerable<string> GetLevelTitles(int id, int projectid);
        CommonImportResult ImportSections(IEnumerable<LevelSectionEntity> sections, int projectid);
    }
}
