/*
 * Declares the repository contract for evnerix_project_sparepart_type rows. It adds a
 * SparepartTypeTree listing of a project's types, the child types under one parent, and an import
 * of SparepartTypeList rows.
 */
using Microsoft.EntityFrameworkCore;
using Evnerix.Middlelayer.Repository.Data;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.Utility.ImportEntities;
using System.Collections.Generic;
using System.Linq;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface ISparepartTypeRepository : ITpmRepositoryBase<evnerix_project_sparepart_type>
    {
        IEnumerable<SparepartTypeTree> GetLevelSparepartTypes(int projectid);
        IEnumerable<evnerix_project_sparepart_type> GetSonSparepartTypes(int parentId, int projectid);
        /// <summary>
        /// Unlike the other imports declared beside it, this one takes no user id.
        /// </summary>
        CommonImportResult ImportSparepartType(IEnumerable<SparepartTypeList> types, int projectId);
    }
}
