/*
 * Declares the repository contract for evnerix_project_sparepart_order_approval rows, with only
 * the shared TPM base members.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories.Interface
{
    public interface ISparepartOrderApprovalRepository : ITpmRepositoryBase<evnerix_project_sparepart_order_approval>
    {

    }
}
