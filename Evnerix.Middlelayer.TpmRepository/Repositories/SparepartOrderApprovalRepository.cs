/*
 * Repository for sparepart order approval entities. The constructor only hands the TPM context to
 * TpmRepositoryBase, which supplies the data operations.
 */
using Evnerix.Middlelayer.TpmRepository.Entities;
using Evnerix.Middlelayer.TpmRepository.Repositories.Interface;

namespace Evnerix.Middlelayer.TpmRepository.Repositories
{
    internal class SparepartOrderApprovalRepository : TpmRepositoryBase<evnerix_project_sparepart_order_approval>, ISparepartOrderApprovalRepository
    {
        public SparepartOrderApprovalRepository(ApiTpmDbContext context) : base(context)
        {

        }
    }
}
