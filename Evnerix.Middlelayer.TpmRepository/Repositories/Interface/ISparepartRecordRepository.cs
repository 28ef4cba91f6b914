/*
 * Declares the repository contract for evnerix_project_sparepart_recordEx rows; it adds no members
 * beyond ITpmRepositoryBase and IRepositoryBase.
 */
using Evnerix.Middlelayer.Repository.Entities;
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.Repository.Extensions;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;
using Evnerix.Middlelayer.TpmRepository.Request;
using Evnerix.Middlelayer.Common;
using Evnerix.Middlelayer.TpmRepository.Response;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface ISparepartRecordRepository : ITpmRepositoryBase<evnerix_project_sparepart_recordEx>
    {

    }
}
