/*
 * Query and import contract for exception types in evnerix_andon_expection_type, built on the
 * generic ITpmRepositoryBase.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.Utility.ImportEntities;
using Evnerix.Middlelayer.Repository.Paged;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface IEvnerixAndonExpectionTypeRepository : ITpmRepositoryBase<evnerix_andon_expection_type>
    {
        List<ResponseAndonExpection> GetTreeData(string name, int ProjectId);
        List<int> GetAllExpectionlevel(int id, int projectid);
        CommonImportResult ImportAndonExpection(IEnumerable<ImportAndonExpection> types, int projectId);
        /// <summary>
        /// Has the same signature as the paged GetData shown on
        /// EvnerixAndonExpectionTypeRepository, where page is 1-based and total counts all filtered
        /// rows.
        /// </summary>
        IPagedCollectionResult<ResponseAndonExpection> GetData(string name, int pid, int page, int size);
    }
}
