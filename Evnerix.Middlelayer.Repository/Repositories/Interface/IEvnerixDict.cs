/*
 * Dictionary repository over EvnerixTrDict, keyed by project, category and key. It adds a lookup
 * of a single value, a yes/no check for one user and category, a bulk import of DictTemplate rows
 * reported through CommonImportResult, and listings of a project's types and of one category.
 */
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Common.Helpers;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Repository.Repositories.Interface;
using Evnerix.Middlelayer.Repository.Response;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.Repository.Repositories.Interface
{
    public interface IEvnerixDict : IApiConfigRepositoryBase<EvnerixTrDict>
    {
        string GetDictValue(int projectId, string cat, string dkey);
        bool CheckIsUserCanAlterDict(string cat, int projectid, int userid);
        CommonImportResult ImportDict(IEnumerable<DictTemplate> dicts, int projectid, int userid);
        ResponseBlock GetAllTypes(int projectId);
        IEnumerable<EvnerixTrDict> GetDataByCat(string cat, int projectId);
    }
}
